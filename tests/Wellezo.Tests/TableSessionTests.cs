using System.Collections.Generic;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Session;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Poker.Player;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.Table;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The table as the program starts it: the session finds a table, and AtTableState sets it up and buys in.
	/// </summary>
	[Collection("StandInPlayer")]
	public class TableSessionTests
	{
		[Fact]
		public void JoiningATableToBuyInAtTheMaximumSeatsTheUserWithItsChipsInTheTableModel()
		{
			StandInPlayer.Reset();
			new CasinoApp();
			WebBackEnd web = new WebBackEnd();
			GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
			PokerSession session = null;
			try
			{
				web.AddSmartFoxServer("127.0.0.1:" + game.Port);
				HttpTests.PointClientAt(web);
				session = new PokerSession();
				bool loggedIn = false;
				session.loggedIn += () => loggedIn = true;
				SmartfoxConnectionManager.Instance.SetActiveSession(session);
				session.SetSessionActivated();
				session.LogIn(new Login { zid = "guest-1", password = "pw" }, PokerSession.Zone);
				Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "not logged in");

				session.JoinRoomAndBuyInAtMax(9, 50, 100, "normal");

				PokerTableFeature feature = null;
				Assert.True(StandInPlayer.Run(() => (feature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>()) != null
					&& feature.tableStateMachine != null
					&& Enumerable.Range(0, 9).Any(seat => feature.tableStateMachine.table.GetPlayerAtSeat(seat) != null && feature.tableStateMachine.table.GetPlayerAtSeat(seat).zid == "guest-1"), 10f), "not seated");
				Assert.IsType<AtTableState>(session.stateMachine.currentState);
				PlayerData me = Enumerable.Range(0, 9).Select(seat => feature.tableStateMachine.table.GetPlayerAtSeat(seat)).First(player => player != null && player.zid == "guest-1");
				// It buys in at the maximum with all its chips, which the web stand-in's balance then lacks until it stands up.
				Assert.Equal(100L * 100, feature.lastBuyInAmount);
				Assert.Equal(game.startingChips, me.tableStack + me.currentBet);
				Assert.Equal(0, web.Balance("guest-1"));
				feature.StandUp();
				Assert.True(StandInPlayer.Run(() => web.Balance("guest-1") == me.tableStack, 10f), "the balance is not the stack left with");
				feature.TearDownTable();
			}
			finally
			{
				SmartfoxConnectionManager.Instance.ReleaseActiveSession();
				if (session != null)
				{
					session.Dispose();
				}
				ServerRequestManager.Instance.ShutDownRequests();
				WWWBehavior.ReleaseInstance();
				web.Stop();
				game.Dispose();
				CasinoApp.Release();
				StandInPlayer.Reset();
			}
		}
	}
}
