using System;
using System.Collections.Generic;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Config;
using Wellezo.Casino.Network;
using Wellezo.Casino.Session;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.Table;
using Wellezo.Poker.Unity.Table;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The router's login flow as the host runs it: the start, the user's login against the web back-end
	/// stand-in, then the SmartFox login against the game-server stand-in, both on loopback.
	/// </summary>
	[Collection("StandInPlayer")]
	public partial class LoginFlowTests : IDisposable
	{
		private class LoginFlowServer : ServerConfig.Server
		{
			public LoginFlowServer() : base("loginflow", null, "/poker/pokerkit/api/", null, "/images/", null) { }
		}

		private readonly WebBackEnd web = new WebBackEnd();
		private readonly GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
		private readonly List<string> requestedScreens = new List<string>();

		public LoginFlowTests()
		{
			StandInPlayer.Reset();
			CasinoApp.Release();
			PlayerPrefs.DeleteAll();
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			web.AddSmartFoxServer("127.0.0.1:" + game.Port);
			web.Start(HttpTests.FreePort());
			SessionHelper.instance = null;
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			WWWBehavior www = WWWBehavior.Instance;
			PointTheServerListAtTheWebBackEnd(web);
		}

		public void Dispose()
		{
			SlotsTests.Stop(web, game);
			PlayerPrefs.DeleteAll();
		}

		/// <summary>
		/// ServerConfig keeps the first server list it reads for the whole process; whichever entry the
		/// bootstrap will pick is pointed at this test's web back end.
		/// </summary>
		internal static void PointTheServerListAtTheWebBackEnd(WebBackEnd web)
		{
			AppConfig.Instance.serverList = new ServerList { Servers = new ServerConfig.Server[] { new LoginFlowServer() } };
			ServerConfig.LoadActiveServerFromDisk();
			ServerConfig.activeServer.baseUrl = web.baseUrl;
			ServerConfig.activeServer.baseStaticUrl = web.baseUrl;
			ServerConfig.activeServer.gameUnavailableUrl = web.baseUrl + "/gameUnavailable";
			PlayerPrefs.SetString(ServerConfig.LeverKey, ServerConfig.activeServer.name);
		}

		/// <summary>The host's scene: the bootstrap starts and runs frames until the router asks for a screen.</summary>
		private void StartApp()
		{
			Host.Program.StartScene();
			ScreenManager.Instance.onScreenTransition += (from, to) => requestedScreens.Add(to);
			Assert.True(StandInPlayer.Run(() => requestedScreens.Count > 0, 10f), "no screen requested");
		}

		private bool InLobby(string zid)
		{
			Room lobby = game.rooms.Find(r => r.isLobby);
			lock (lobby.users)
			{
				return lobby.users.Exists(u => u.zid == zid);
			}
		}

		/// <summary>A first start that logs in as a guest from the Login screen, as its guest button does.</summary>
		private User LogInAsANewGuest()
		{
			StartApp();
			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
			Assert.Null(CasinoApp.Instance.user);

			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			PokerRouter.Instance.BeginAuthFlow();
			Assert.True(StandInPlayer.Run(() => requestedScreens.Contains("LobbyScreen"), 10f), "the lobby was not reached");
			return CasinoApp.Instance.user;
		}

		[Fact]
		public void AfterLoginTheLeversFeatureEnablesAndExperimentsComeFromTheWebBackEnd()
		{
			web.levers["lobby.bannerText"] = "Welcome";
			web.featureEnables["feature.Leagues"] = 1;
			web.experiments["feature.ExperimentRetriever"] = 2;
			Assert.Equal("none", new PokerApp().levers.Get("lobby.bannerText", "none"));
			CasinoApp.Release();

			LogInAsANewGuest();
			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.levers.Get("lobby.bannerText", "none") == "Welcome"
				&& CasinoApp.Instance.experiments.GetVariant("feature.ExperimentRetriever") == 2, 10f));

			Assert.True(CasinoApp.Instance.levers.Get("feature.Leagues", false));
			Assert.Equal(2u, CasinoApp.Instance.experiments.GetVariant("feature.ExperimentRetriever"));
		}

		[Fact]
		public void FirstStartLogsInAsAGuestThroughSmartFoxToTheLobby()
		{
			User user = LogInAsANewGuest();

			Assert.Equal(new[] { "LoginScreen", "LobbyScreen" }, requestedScreens.ToArray());
			PokerSession session = Assert.IsType<PokerSession>(SmartfoxConnectionManager.Instance.activeSession);
			Assert.True(session.isLoggedIn);
			Assert.Equal(1, session.currentServerId);
			Assert.IsType<LobbyState>(session.stateMachine.currentState);
			Assert.False(string.IsNullOrEmpty(user.userData.zid));
			Assert.True(InLobby(user.userData.zid));
		}

		[Fact]
		public void TheLoginAnswerGivesTheUserTheLevelTheGameServerKeeps()
		{
			game.levelThresholds = new[] { 0, 0 }; // every user has reached two levels

			User user = LogInAsANewGuest();

			Assert.Equal(2u, user.userData.GetUnsignedIntProperty(Wellezo.Poker.Auth.PokerUserData.LevelKey));
		}

		/// <summary>The previous start: a guest logged in, which stores its credentials and its user type; answers its zid.</summary>
		private static string PreviousGuestStart()
		{
			new PokerApp();
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			bool loggedIn = false;
			CasinoApp.Instance.user.loginCompleted += u => loggedIn = true;
			CasinoApp.Instance.user.LogIn();
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "the previous guest login did not complete");
			string zid = CasinoApp.Instance.user.userData.zid;
			CasinoApp.Release();
			StandInPlayer.Reset();
			WWWBehavior.ReleaseInstance();
			WWWBehavior www = WWWBehavior.Instance;
			return zid;
		}

		[Fact]
		public void NextStartRestoresTheStoredGuestAndGoesToTheLobbyWithoutTheLoginScreen()
		{
			string zid = PreviousGuestStart();

			StartApp();
			Assert.True(StandInPlayer.Run(() => requestedScreens.Contains("LobbyScreen"), 10f), "the lobby was not reached");

			Assert.Equal(new[] { "LobbyScreen" }, requestedScreens.ToArray());
			Assert.IsType<GuestUser>(CasinoApp.Instance.user);
			Assert.Equal(zid, CasinoApp.Instance.user.userData.zid);
			Assert.True(InLobby(zid));
		}

		[Fact]
		public void StoredSecureGuestCredentialsThatAreRefusedLeadToTheLoginScreenWithoutASmartFoxSession()
		{
			// The previous start: a secure guest logged in, which stores its email and password.
			web.AddSecureGuest("ann@example.com", "s3cret");
			new PokerApp();
			CasinoApp.Instance.SetupUserInstance<SecureGuestUser>();
			((SecureGuestUser)CasinoApp.Instance.user).SetLoginCredentials("ann@example.com", "s3cret");
			bool loggedIn = false;
			CasinoApp.Instance.user.loginCompleted += u => loggedIn = true;
			CasinoApp.Instance.user.LogIn();
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "the previous secure-guest login did not complete");
			CasinoApp.Release();
			StandInPlayer.Reset();
			WWWBehavior.ReleaseInstance();
			WWWBehavior www = WWWBehavior.Instance;
			// Meanwhile the password was changed elsewhere.
			web.AddSecureGuest("ann@example.com", "changed");

			StartApp();

			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
			Assert.IsType<SecureGuestUser>(CasinoApp.Instance.user);
			Assert.Null(SmartfoxConnectionManager.Instance.activeSession);
		}

		[Fact]
		public void JoiningATableTakesTheRouterToTheTableScreenWithItsSeatManager()
		{
			LogInAsANewGuest();

			((PokerSession)SmartfoxConnectionManager.Instance.activeSession).JoinRoomAndBuyInAtMax(9, 50, 100, "normal");

			Assert.True(StandInPlayer.Run(() => ScreenManager.Instance.toScreen == Wellezo.Poker.UI.Screens.HoldemScreen.Name && !ScreenManager.Instance.isScreenLoading
				&& UnityEngine.Object.FindObjectOfType<Wellezo.Poker.UI.Screens.SeatManager>() != null, 10f), "not at the table screen");
			Assert.Same(UnityEngine.Object.FindObjectOfType<Wellezo.Poker.UI.Screens.HoldemScreen>().gameObject, UnityEngine.Object.FindObjectOfType<Wellezo.Poker.UI.Screens.SeatManager>().gameObject);
		}

		[Fact]
		public void ASocketThatDropsMidHandReconnectsAndTheTableReportsTheUserStillSeatedWithTheHand()
		{
			string zid = LogInAsANewGuest().userData.zid;
			PokerSession session = (PokerSession)SmartfoxConnectionManager.Instance.activeSession;
			PokerTableFeature table = SitInAHand(session);
			TableReconnectInfo reconnected = null;
			CasinoApp.Instance.features.GetFeature<PokerTableDisconnectManager>().TableReconnected += info => reconnected = info;
			GameObject prefab = new GameObject("TableReconnectedBanner");
			prefab.SetActive(false);
			Wellezo.Poker.UI.Popups.TableReconnectedBanner banner = prefab.AddComponent<Wellezo.Poker.UI.Popups.TableReconnectedBanner>();
			foreach (string layout in new[] { "buttonLayout", "noButtonLayout" })
			{
				Wellezo.Poker.UI.Popups.TableReconnectedBannerLayout parts = new Wellezo.Poker.UI.Popups.TableReconnectedBannerLayout { topLevelGameObject = NGUITools.AddChild(prefab) };
				parts.bodyLabel = parts.topLevelGameObject.AddComponent<UILabel>();
				typeof(Wellezo.Poker.UI.Popups.TableReconnectedBanner).GetField(layout, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(banner, parts);
			}
			typeof(Wellezo.Poker.UI.Popups.TableReconnectedBanner).GetField("localizationKeySeated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(banner, "table.reconnected.seated");
			UnityEngine.Object.DontDestroyOnLoad(prefab);
			StandInPlayer.AddAsset(prefab.name, prefab);

			Room room = game.rooms.Find(r => r.isGame && r.users.Exists(u => u.zid == zid));
			room.users.Find(u => u.zid == zid).Close();

			Assert.True(StandInPlayer.Run(() => reconnected != null, 10f), "no reconnect reported");
			Assert.Equal(ReconnectCase.SameTableStillSeated, reconnected.reconnectCase);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<UILabel>(), label => label.text == "You are back at your seat" && label.gameObject.activeInHierarchy);
			Assert.NotSame(session, SmartfoxConnectionManager.Instance.activeSession);
			Assert.IsType<AtTableState>(((PokerSession)SmartfoxConnectionManager.Instance.activeSession).stateMachine.currentState);
			PokerTableModel model = table.tableStateMachine.table;
			Assert.True(model.isHandInProgress);
			Assert.NotNull(model.holeCardsBySeat[model.userSeat]);
		}

		[Fact]
		public void AGameServerThatCannotBeReachedFailsTheLoginBackToTheLoginScreenWithoutReconnecting()
		{
			StartApp();
			game.Dispose();
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			int logins = 0;
			CasinoApp.Instance.user.loginStarted += u => logins++;
			List<SmartfoxSession> sessions = new List<SmartfoxSession>();
			SmartfoxConnectionManager.Instance.newActiveSession += (oldSession, newSession) => sessions.Add(newSession);

			PokerRouter.Instance.BeginAuthFlow();
			Assert.True(StandInPlayer.Run(() => sessions.Count > 1, 10f), "the failed connection led nowhere");
			StandInPlayer.Run(() => logins > 1, 1f);

			Assert.Null(sessions[1]);
			Assert.Equal(2, sessions.Count);
			Assert.Equal(1, logins);
			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
		}

		[Fact]
		public void LoggingOutEndsTheSessionAndReturnsToTheLoginScreen()
		{
			User user = LogInAsANewGuest();
			string zid = user.userData.zid;
			SmartfoxSession session = SmartfoxConnectionManager.Instance.activeSession;

			user.LogOut(User.LogoutReason.UserRequested);

			Assert.Equal("LoginScreen", requestedScreens[requestedScreens.Count - 1]);
			Assert.Null(SmartfoxConnectionManager.Instance.activeSession);
			Assert.True(session.disposed);
			Assert.True(StandInPlayer.Run(() => !InLobby(zid), 10f), "still in the game server's lobby");
			Assert.False(user.areCachedCredentialsValid);
			Assert.False(new GuestUser().Restore());
		}
	}
}
