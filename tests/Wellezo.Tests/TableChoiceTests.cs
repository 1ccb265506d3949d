using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameServerStandIn;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Config;
using Wellezo.Poker.Features.LobbyFtue;
using Wellezo.Poker.Features.PlayNow.Unity;
using Wellezo.Poker.Features.PlayNow.Unity.Variants;
using Wellezo.Poker;
using Wellezo.Poker.Features.TableList;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.Features.Shootout;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.Navigation;
using Wellezo.Poker.Unity.JumpPoker;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.Player;
using Wellezo.Poker.Unity.Table;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The ways to a game other than the plain table search, against the web and game-server stand-ins.
	/// </summary>
	[Collection("StandInPlayer")]
	public partial class TableChoiceTests : IDisposable
	{
		private readonly WebBackEnd web = new WebBackEnd();
		private readonly GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
		private readonly PokerSession session;

		public TableChoiceTests()
		{
			StandInPlayer.Reset();
			web.AddSmartFoxServer("127.0.0.1:" + game.Port);
			web.levers[SitNGoFeature.FirstPrizeLeverName] = "60,25,15";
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
			TableState.PlayerWithActionUpdated -= CallOnMyTurn;
			TableState.PlayerWithActionUpdated -= FoldOnMyTurn;
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			session.Dispose();
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			web.Stop();
			game.Dispose();
			CasinoApp.Release();
			PlayerPrefs.DeleteKey("ug_access_token");
			foreach (string key in new[] { TableSelectorConfig.SitNGoSliderValueKey, TableSelectorConfig.SitNGoFeeKey, TableSelectorConfig.SitNGoFirstPlaceKey,
				TableSelectorConfig.SitNGoSmallBlindKey, TableSelectorConfig.SitNGoBigBlindKey, TableSelectorConfig.SitNGoPlayerCountKey })
			{
				PlayerPrefs.DeleteKey(key);
			}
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
		public void PlayNowInTheVariantOfItsExperimentSeatsThePlayerAtTheCheapestTable()
		{
			web.experiments[PlayNow.Name] = 2;
			Feature<GetExperiments>(GetExperiments.Name);

			PlayNow playNow = null;
			CasinoApp.Instance.features.Request(PlayNow.Name, (feature, name, successful) => playNow = (PlayNow)feature);
			Assert.True(StandInPlayer.Run(() => playNow != null, 10f));
			Assert.IsType<PlayNowVariant2>(playNow);
			playNow.DataRetrieved(Feature<TableListFeature>(TableListFeature.Name));

			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null, 10f));
			Assert.Equal(100, MyRoom().bigBlind);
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

		/// <summary>The user's turn is played with call or check, as the host does.</summary>
		private static void CallOnMyTurn(PlayerData player, float seconds)
		{
			PokerTableFeature feature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
			if (player != null && feature != null && player.seatNumber == feature.tableStateMachine.table.userSeat)
			{
				feature.CallOrCheck();
			}
		}

		/// <summary>The user's first turn is a fold; then it idles.</summary>
		private static void FoldOnMyTurn(PlayerData player, float seconds)
		{
			PokerTableFeature feature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
			if (player != null && feature != null && player.seatNumber == feature.tableStateMachine.table.userSeat)
			{
				TableState.PlayerWithActionUpdated -= FoldOnMyTurn;
				feature.Fold();
			}
		}

		private Room MyRoom()
		{
			return game.rooms.Find(r => r.isGame && r.users.Exists(u => u.zid == CasinoApp.Instance.user.userData.zid));
		}

		/// <summary>
		/// Asks the router for a Sit-n-Go of that many seats (fee 100, blinds 50/100), as the lobby's card does.
		/// </summary>
		private void FindSitNGo(int players)
		{
			INavigationController router = new PokerRouter();
			CasinoApp.Instance.levers.Set("meta.sitngotable.config.tournamentFee", 100);
			CasinoApp.Instance.levers.Set("meta.sitngotable.config.smallBlind", 50);
			CasinoApp.Instance.levers.Set("meta.sitngotable.config.bigBlind", 100);
			CasinoApp.Instance.levers.Set("meta.sitngotable.config.playerCount", players);
			Feature<SitNGoFeature>(SitNGoFeature.Name);
			NavigationDestinationData lobbyStakes = new NavigationDestinationData();
			lobbyStakes.AddColumn("overridePrefs", "true");
			router.NavigateTo(SitNGoFeature.FindSitNGoDestinationName, lobbyStakes);
		}

		[Fact]
		public void ASitNGoStartsWhenFullAndItsEndShowsThePlaceAndPrize()
		{
			game.tournamentStack = 100;
			TableState.PlayerWithActionUpdated += CallOnMyTurn;
			bool started = false;
			int place = 0;
			long prize = -1;
			TableState.TournamentStartedHandler onStart = () => started = true;
			TableState.TournamentOverHandler onOver = (playersLeft, chipsWon, experience) => { place = playersLeft; prize = chipsWon; };
			TableState.TournamentStarted += onStart;
			TableState.TournamentOver += onOver;
			Host.SitNGoScene.Add();
			new GameObject().AddComponent<TournamentOverNotification>();

			try
			{
				FindSitNGo(2);

				Assert.True(StandInPlayer.Run(() => started, 10f), "not started");
				Assert.Equal(TableRoom.TournamentGameType, MyRoom().gameType);
				Assert.True(StandInPlayer.Run(() => place > 0, 30f), "not over");
				// The prizes are the web stand-in's lever's share of the two fees of 100, paid into the balance that paid the fee.
				Assert.Equal(place == 1 ? 120 : 50, prize);
				Assert.Equal(game.startingChips - 100 + prize, web.Balance(CasinoApp.Instance.user.userData.zid));
				TournamentOverPopup shown = null;
				Assert.True(StandInPlayer.Run(() => (shown = UnityEngine.Object.FindObjectsOfType<TournamentOverPopup>().FirstOrDefault(p => p.subTitleLabel.text != null)) != null, 5f), "no banner");
				Assert.Equal(place == 1 ? "You finished 1st" : "You finished 2nd", shown.subTitleLabel.text);
				Assert.Equal("You won " + prize + " chips!", shown.titleLabel.text);
			}
			finally
			{
				TableState.TournamentStarted -= onStart;
				TableState.TournamentOver -= onOver;
			}
		}

		[Fact]
		public void ASitNGoGivesEachPlayerItsOwnPlaceAndEndsWithAPlayerWhoseConnectionEnded()
		{
			game.tournamentStack = 100;
			game.turnTimeoutSeconds = 1;
			TableState.PlayerWithActionUpdated += CallOnMyTurn;
			List<string> finished = new List<string>();
			game.Log += line => { if (line.Contains(" finished ")) lock (finished) finished.Add(line); };
			FindSitNGo(3);
			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null, 10f), "not at the table");

			// The third player sits, and its connection ends once the tournament has started.
			SmartFoxTestSession other = new SmartFoxTestSession();
			bool loggedIn = false;
			bool started = false;
			other.loggedIn += () => loggedIn = true;
			other.AddResponseHandler(InitiateTournament.Command, (command, packet) => started = true);
			other.Open(game.Port);
			Assert.True(StandInPlayer.Run(() => other.isConnected, 10f), "not connected");
			other.LogIn(new Login { zid = "other", password = "pw" }, "zone");
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "not logged in");
			other.SendMessage(new Wellezo.Casino.Platform.SmartFox.Packets.Request.HyperJoin { room = MyRoom().id });
			other.SendMessage(new Sit { seatNumber = -1, buyInAmount = 100 });
			Assert.True(StandInPlayer.Run(() => started, 10f), "not started");
			other.Dispose();

			Assert.True(StandInPlayer.Run(() => finished.Count == 3, 40f), "not over: " + string.Join("; ", finished));
			Assert.Equal(new[] { "1", "2", "3" }, finished.Select(line => line.Split(' ')[4].TrimEnd(',')).OrderBy(place => place));
			Assert.Contains(finished, line => line.Contains(" other finished "));
		}

		[Fact]
		public void AJumpPlayerMovesToAnotherTableAndIdlingKicksItToTheLobby()
		{
			INavigationController router = new PokerRouter();
			JumpPokerFeature jump = Feature<JumpPokerFeature>(JumpPokerFeature.Name);
			Assert.Equal(2000, jump.jumpTableList[50]);

			router.NavigateTo(JumpPokerFeature.JumpNowDestination, null);
			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null, 10f));
			Room first = MyRoom();
			Assert.Equal(GameServer.JumpGameType, first.gameType);

			game.turnTimeoutSeconds = 1;
			TableState.PlayerWithActionUpdated += FoldOnMyTurn;
			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null && MyRoom() != first, 10f));
			Assert.Equal(GameServer.JumpGameType, MyRoom().gameType);

			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is LobbyState && MyRoom() == null, 30f), "not kicked when idle");
		}

		private ShootoutUserState ShootoutState()
		{
			ShootoutUserState state = null;
			SmartfoxSession.ResponseHandler handler = (command, packet) => state = (ShootoutUserState)packet;
			session.AddResponseHandler(ShootoutUserState.Command, handler);
			session.SendMessage(new GetShootoutUserState());
			Assert.True(StandInPlayer.Run(() => state != null, 10f));
			session.RemoveResponseHandler(ShootoutUserState.Command, handler);
			return state;
		}

		[Fact]
		public void AShootoutPlayerJoinsRoundOneAndGoesOnToRoundTwoOnAWin()
		{
			game.tournamentStack = 100;
			TableState.PlayerWithActionUpdated += CallOnMyTurn;
			TournamentOver over = null;
			session.AddResponseHandler(TournamentOver.Command, (command, packet) => over = (TournamentOver)packet);
			INavigationController router = new PokerRouter();
			NavigationDestinationData standing = null;
			router.AddDestination("ShootoutStatusPopup", (destination, data) => standing = (NavigationDestinationData)data);
			ShootoutFeature shootout = Feature<ShootoutFeature>(ShootoutFeature.Name);
			Assert.Equal(web.shootoutTries, standing.GetValueOrDefault<int>("tries_left"));
			bool updated = false;
			shootout.ShootoutUpdated += () => updated = true;
			router.NavigateTo(ShootoutFeature.DestinationName, null);
			Assert.True(StandInPlayer.Run(() => updated, 10f), "user state not read");
			Assert.Equal(0, shootout.shootoutConfig.userConfig.currentRound);

			router.NavigateTo("FindTable", new NavigationDestinationData());

			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null, 10f), "not at a table");
			Assert.Equal(GameServer.ShootoutGameType, MyRoom().gameType);
			Assert.Equal(1, MyRoom().round);
			Assert.True(StandInPlayer.Run(() => over != null, 30f), "round not over");
			ShootoutUserState state = ShootoutState();
			Assert.Equal(over.playersLeftInRoom == 1 ? 2 : 0, state.currentRound);
			Assert.False(state.isCurrentlyPlaying);
		}
	}
}
