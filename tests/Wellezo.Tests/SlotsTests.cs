using System.Collections.Generic;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox;
using Wellezo.Poker.Smartfox;
using WebServer;
using Xunit;
using SpinResponse = Wellezo.Poker.Slots.Common.Smartfox.Packets.Response.SlotsSpin;

namespace Wellezo.Tests
{
	/// <summary>
	/// The slots room over the logged-in SmartFox connection, against the game server's and the web back end's
	/// stand-ins: the machine list, joining a machine, spinning and the bet.
	/// </summary>
	[Collection("StandInPlayer")]
	public partial class SlotsTests : System.IDisposable
	{
		private readonly WebBackEnd web = new WebBackEnd();
		private readonly GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
		private readonly PokerSession session;
		private readonly SlotsSession slots = SlotsSession.Instance;

		public SlotsTests()
		{
			StandInPlayer.Reset();
			new CasinoApp();
			web.AddSmartFoxServer("127.0.0.1:" + game.Port);
			HttpTests.PointClientAt(web);
			session = new PokerSession();
			bool loggedIn = false;
			session.loggedIn += () => loggedIn = true;
			SmartfoxConnectionManager.Instance.SetActiveSession(session);
			session.SetSessionActivated();
			session.LogIn(new Login { zid = "slots-1", password = "pw" }, PokerSession.Zone);
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "not logged in");
			slots.LogIn();
		}

		public void Dispose()
		{
			Stop(web, game);
		}

		/// <summary>Lets go of the active SmartFox session, the requests, the app and the stand-ins.</summary>
		internal static void Stop(WebBackEnd web, GameServer game)
		{
			if (SmartfoxConnectionManager.Instance.activeSession != null)
			{
				SmartfoxConnectionManager.Instance.activeSession.Dispose();
			}
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			web.Stop();
			game.Dispose();
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		private List<CasinoRoom> RoomList()
		{
			List<CasinoRoom> rooms = null;
			SlotsSession.GetRoomListSuccessful handler = list => rooms = list;
			slots.getRoomListSuccess += handler;
			slots.GetRoomList();
			Assert.True(StandInPlayer.Run(() => rooms != null, 10f), "no room list");
			slots.getRoomListSuccess -= handler;
			return rooms;
		}

		/// <summary>Does what choosing a machine's card does: loads its model, joins its room, then its game.</summary>
		private SlotMachineModel Choose(CasinoRoom room)
		{
			SlotMachineModel model = new SlotMachineModel();
			bool joinedRoom = false, ready = false;
			SlotsSession.JoinRoomSuccessful onJoinRoom = () => joinedRoom = true;
			slots.joinRoomSuccess += onJoinRoom;
			model.ReadyToSpin += () => ready = true;
			model.SetMachineType(room.theme);
			slots.JoinRoom(room.id);
			Assert.True(StandInPlayer.Run(() => joinedRoom && model.currentMachineInfo != null, 10f), "room not joined or machine not loaded");
			slots.joinRoomSuccess -= onJoinRoom;
			model.JoinGame();
			Assert.True(StandInPlayer.Run(() => ready, 10f), "game not joined");
			return model;
		}

		[Fact]
		public void TheSelectorListsTheMachinesAndChoosingOneJoinsItsGameWithItsReelsPaylinesAndBet()
		{
			List<CasinoRoom> rooms = RoomList();

			Assert.Equal(new[] { "Caesar", "Gems" }, rooms.Select(room => room.theme));
			SlotMachineModel model = Choose(rooms[1]);
			Assert.Equal(101, slots.roomId);
			Assert.Equal("Gems", model.currentMachineInfo.themeName);
			Assert.Equal(3, model.currentMachineInfo.reels.Count);
			Assert.Equal(6, model.currentMachineInfo.reels[0].symbols.Count);
			Assert.Equal(25, model.currentMachineInfo.symbols.Single(symbol => symbol.symbolName == "DIAMOND").multiplier);
			Assert.Equal(3, model.payLines.Count);
			Assert.Equal(new List<int> { 1, 1, 1 }, model.currentMachineInfo.payLines[0]);
			Assert.Equal(3, model.currentMachineInfo.payLines.Count);
			Assert.Equal("Gems", model.currentMachine);
			Assert.False(string.IsNullOrEmpty(model.gameId));
			Assert.Equal(1000, model.betModel.betAmount);
		}

		[Fact]
		public void AnUnknownMachineTypeLoadsTheDefaultMachine()
		{
			SlotMachineModel model = new SlotMachineModel();
			model.SetMachineType("no-such-machine");

			Assert.True(StandInPlayer.Run(() => model.currentMachineInfo != null, 10f), "no machine loaded");
			Assert.Equal(SlotMachineInfo.MachineTypeDefault, model.currentMachineInfo.machineType);
			Assert.Equal(new List<int> { 100, 500, 1000, 5000 }, model.currentMachineInfo.betIncrements);
		}

		[Fact]
		public void TheBetStepsThroughTheMachinesBetOptionsAndABetAboveTheChipsIsRefused()
		{
			SlotMachineModel model = Choose(RoomList()[1]);
			List<long> bets = new List<long>();
			model.betModel.BetAmountChanged += (oldValue, newValue) => bets.Add(newValue);
			long chips = SlotsUserData.Instance.chips;

			model.DecreaseBetAmount();
			model.IncreaseBetAmount();
			model.IncreaseBetAmount();
			model.IncreaseBetAmount();
			Assert.Equal(new List<long> { 2500, 10000 }, bets);

			bool answered = false;
			slots.stateMachine.globalEventHandler += (state, key, data) => answered |= key == SpinResponse.Command;
			model.Spin();
			Assert.True(StandInPlayer.Run(() => answered, 10f), "no spin answer");
			Assert.Null(model.spinResponse);
			Assert.Equal(chips, SlotsUserData.Instance.chips);
			Assert.Equal(game.startingChips, game.Chips("slots-1"));
		}

		[Fact]
		public void ASpinStopsTheReelsWhereTheServerSaysPaysEachWinningLineAndChangesTheChipsByPayoutLessBet()
		{
			SlotMachineModel model = Choose(RoomList()[0]);
			Assert.Equal(100, model.betModel.betAmount);
			long start = SlotsUserData.Instance.chips;

			for (int spin = 0; spin < 40 && (model.spinResponse == null || model.spinResponse.payout == 0); spin++)
			{
				SpinResponse before = model.spinResponse;
				long chips = SlotsUserData.Instance.chips;
				model.Spin();
				Assert.True(StandInPlayer.Run(() => model.spinResponse != before, 10f), "no spin answer");
				SpinResponse result = model.spinResponse;
				Assert.Equal(100, result.bet);
				Assert.Equal(3, result.reels.Count);
				Assert.Equal(result.payout, result.payoutEntries.Sum(entry => entry.payoutAmount));
				Assert.Equal(result.payout, model.winnings);
				foreach (var entry in result.payoutEntries)
				{
					// A paid line shows its one symbol on each reel where the reel stopped, and pays the bet times its multiplier.
					Assert.Equal(3, entry.matchDetails.symbols.Count);
					Assert.All(entry.matchDetails.symbols, symbol =>
					{
						List<string> strip = model.currentMachineInfo.reels[symbol.reelId].symbols;
						Assert.Equal(strip[(result.reels[symbol.reelId].position + symbol.positionInReel) % strip.Count], entry.matchDetails.symbolId);
					});
					Assert.Equal(100L * model.currentMachineInfo.symbols.Single(symbol => symbol.symbolName == entry.matchDetails.symbolId).multiplier, entry.payoutAmount);
				}
				Assert.Equal(chips + result.payout - result.bet, SlotsUserData.Instance.chips);
			}
			Assert.True(model.spinResponse.payout > 0, "no winning spin");
			Assert.Equal(game.startingChips + SlotsUserData.Instance.chips - start, game.Chips("slots-1"));
		}
	}

	/// <summary>
	/// The slots zone test script of the first commit, run as a scene object against the stand-ins.
	/// </summary>
	[Collection("StandInPlayer")]
	public class TestSfxSlotsZoneTests
	{
		[Fact]
		public void TheScriptLogsInAndSpinsTheCaesarMachineAndTheSlotsChipsStartAtTheLoginsChipsAsTheGameServersDo()
		{
			StandInPlayer.Reset();
			WebBackEnd web = new WebBackEnd();
			GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
			TestSfxSlotsZone script = null;
			try
			{
				web.AddSmartFoxServer("127.0.0.1:" + game.Port);
				HttpTests.PointClientAt(web);
				new CasinoApp();
				CasinoApp.Instance.SetupUserInstance<Wellezo.Casino.Auth.GuestUser>();
				SpinResponse spin = null;
				SlotsSession.SlotsSpinSuccessful onSpin = response => spin = response;
				SlotsSession.Instance.spinSuccess += onSpin;

				script = new GameObject("slots test").AddComponent<TestSfxSlotsZone>();

				Assert.True(StandInPlayer.Run(() => spin != null, 10f), "no spin");
				SlotsSession.Instance.spinSuccess -= onSpin;
				Assert.Equal(100, SlotsSession.Instance.roomId);
				Assert.Equal("Caesar", SlotsSession.Instance.machineTheme);
				Assert.Equal(100, spin.bet);
				Assert.Equal(game.startingChips - spin.bet + spin.payout, game.Chips(CasinoApp.Instance.user.userData.zid));
				Assert.Equal(game.Chips(CasinoApp.Instance.user.userData.zid), web.Balance(CasinoApp.Instance.user.userData.zid));
				Assert.Equal(game.startingChips, new SlotsUserData().chips);
			}
			finally
			{
				if (script != null)
				{
					// The session outlives the script, which never lets go of it.
					SlotsSession.Instance.casinoLoginSuccess -= script.OnCasinoLogin;
					SlotsSession.Instance.getRoomListSuccess -= script.OnGetRoomListSuccess;
					SlotsSession.Instance.joinRoomSuccess -= script.OnJoinRoomSuccess;
					SlotsSession.Instance.joinGameSuccess -= script.OnJoinGameSuccess;
					SlotsSession.Instance.spinSuccess -= script.OnSpinSuccess;
				}
				SlotsTests.Stop(web, game);
			}
		}
	}
}
