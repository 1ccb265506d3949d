using System;
using System.Collections.Generic;
using UnityEngine;
using GameServerStandIn;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.LobbyFtue;
using Wellezo.Poker.Features.TableList;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Smartfox.States;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The ways to a game other than the plain table search, against the web and game-server stand-ins.
	/// </summary>
	[Collection("StandInPlayer")]
	public class TableChoiceTests : IDisposable
	{
		private readonly WebBackEnd web = new WebBackEnd();
		private readonly GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
		private readonly PokerSession session;

		public TableChoiceTests()
		{
			StandInPlayer.Reset();
			web.AddSmartFoxServer("127.0.0.1:" + game.Port);
			HttpTests.PointClientAt(web);
			LobbyFeatureTests.Guest();
			session = new PokerSession();
			bool loggedIn = false;
			session.loggedIn += () => loggedIn = true;
			SmartfoxConnectionManager.Instance.SetActiveSession(session);
			session.SetSessionActivated();
			session.LogIn(new Login { zid = CasinoApp.Instance.user.userData.zid, password = "pw" }, PokerSession.Zone);
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "not logged in");
		}

		public void Dispose()
		{
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			session.Dispose();
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			web.Stop();
			game.Dispose();
			CasinoApp.Release();
			PlayerPrefs.DeleteKey("ug_access_token");
			StandInPlayer.Reset();
		}

		private static T Feature<T>(string name) where T : Wellezo.Casino.FeatureFramework.Feature
		{
			T found = null;
			CasinoApp.Instance.features.Request<T>(name, (feature, featureName, successful) => found = (T)feature, true);
			Assert.True(StandInPlayer.Run(() => found != null, 10f));
			return found;
		}

		[Fact]
		public void TheTableListArrivesWithItsStakesAndPickingOneJoinsIt()
		{
			TableListFeature tables = Feature<TableListFeature>(TableListFeature.Name);
			CheckableDictionary picked = (CheckableDictionary)tables.TableList.GetValueOrDefault<CheckableList>("normal")[1];

			session.JoinRoom(picked.GetValueOrDefault<int>(TableListFeature.PlayerCountKey), picked.GetValueOrDefault<long>(TableListFeature.SmallBlindKey),
				picked.GetValueOrDefault<long>(TableListFeature.BigBlindKey), null);

			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState, 10f));
			Room room = game.rooms.Find(r => r.isGame && r.users.Exists(u => u.zid == CasinoApp.Instance.user.userData.zid));
			Assert.Equal(picked.GetValueOrDefault<long>(TableListFeature.BigBlindKey), room.bigBlind);
			Assert.Equal(picked.GetValueOrDefault<int>(TableListFeature.PlayerCountKey), room.maxUsers);
		}

		[Fact]
		public void TheLobbyFirstTimeGrantIsGivenOnce()
		{
			LobbyFtueGetGrantAmount grant = Feature<LobbyFtueGetGrantAmount>(LobbyFtueGetGrantAmount.Name);
			Assert.True(grant.wasGrantSuccessful);
			Assert.Equal(web.lobbyFtueGrantChips, grant.grantAmount);

			grant = Feature<LobbyFtueGetGrantAmount>(LobbyFtueGetGrantAmount.Name);
			Assert.False(grant.wasGrantSuccessful);
			Assert.Equal(0, grant.grantAmount);
		}
	}
}
