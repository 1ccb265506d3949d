using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using GameServerStandIn;
using Host;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Smartfox;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.Unity.Table;
using Xunit;

namespace Wellezo.Tests
{
	public partial class LoginFlowTests
	{
		/// <summary>Joins a 50/100 table with the most chips and waits until the user sits in a hand there.</summary>
		private static PokerTableFeature SitInAHand(PokerSession session)
		{
			session.JoinRoomAndBuyInAtMax(9, 50, 100, "normal");
			PokerTableFeature table = null;
			Assert.True(StandInPlayer.Run(() => (table = CasinoApp.Instance.features.GetFeature<PokerTableFeature>()) != null && table.tableStateMachine != null
				&& table.tableStateMachine.table.hasUserSeated && table.tableStateMachine.table.isHandInProgress, 10f), "no hand");
			return table;
		}

		[Fact]
		public void JoiningATableToWatchSitsTheUserInWithTheMinimumBuyInOnceTheTableScreenHasLoaded()
		{
			LogInAsANewGuest();
			GameObject tableScreen = new GameObject("HoldemScreen");
			tableScreen.AddComponent<SitAtTableOnStart>();
			UnityEngine.Object.DontDestroyOnLoad(tableScreen);
			List<string> loaded = new List<string>();
			Wellezo.Casino.Unity.UI.ScreenManager.Instance.OnScreenLoaded += name => loaded.Add(name);

			((PokerSession)SmartfoxConnectionManager.Instance.activeSession).JoinRoom(9, 50, 100, "normal");
			PokerTableFeature table = null;
			Assert.True(StandInPlayer.Run(() => (table = CasinoApp.Instance.features.GetFeature<PokerTableFeature>()) != null && table.tableStateMachine != null
				&& table.tableStateMachine.table.hasUserSeated, 10f), "not seated");

			Assert.Contains("HoldemScreen", loaded);
			Assert.IsAssignableFrom<Wellezo.Casino.Unity.UI.IScreen>(tableScreen.GetComponent<Wellezo.Poker.UI.Screens.HoldemScreen>());
			Assert.Equal(table.tableStateMachine.table.config.minimumBuyIn, table.lastBuyInAmount);
		}

		[Fact]
		public void AfterAReconnectTheHostBuildsTheViewsOfTheTableScreenLoadedAgainAndThePlayerActsWithThem()
		{
			string zid = LogInAsANewGuest().userData.zid;
			SitInAHand((PokerSession)SmartfoxConnectionManager.Instance.activeSession);
			HoldemScreen screen = null;
			Assert.True(StandInPlayer.Run(() => (screen = UnityEngine.Object.FindObjectOfType<HoldemScreen>()) != null && screen.GetComponent<SeatManager>() != null, 10f), "no table screen");
			GameObject first = screen.gameObject;
			TableScene.Open(first);
			bool reconnected = false;
			CasinoApp.Instance.features.GetFeature<PokerTableDisconnectManager>().TableReconnected += info => reconnected = true;

			game.rooms.Find(r => r.isGame && r.users.Exists(u => u.zid == zid)).users.Find(u => u.zid == zid).Close();
			Assert.True(StandInPlayer.Run(() => reconnected && TableScene.current.root != null && TableScene.current.root != first, 20f), "no views on the table screen loaded again");
			// The table knows its players' names again (the sit structure before the table state): the new chiclets show them.
			Assert.StartsWith("standin1 ", TableScene.current.Shown(0));

			// On my next turn I raise with the new screen's raise button (a turn that times out only checks or folds).
			bool raised = false;
			string myRaise = ": raise " + PokerTableFeature.CurrentTable.userSeat + ",";
			game.Log += line => raised |= line.Contains(myRaise);
			TableState.MarkTurnHandler turn = (player, seconds) =>
			{
				if (player != null && player.seatNumber == PokerTableFeature.CurrentTable.userSeat)
				{
					TableScene.current.raiseButton.betAction.raiseAmount = 300;
					TableScene.current.raiseButton.OnPress(false);
				}
			};
			TableState.PlayerWithActionUpdated += turn;
			try
			{
				Assert.True(StandInPlayer.Run(() => raised, 30f), "I did not act after the reconnect");
			}
			finally
			{
				TableState.PlayerWithActionUpdated -= turn;
			}
		}

		[Fact]
		public void AHandThatEndsWhileTheSocketIsDownShowsTheUnreachableProtectBannerWithTheChipsDeltaOnReconnect()
		{
			game.turnTimeoutSeconds = 1;
			string zid = LogInAsANewGuest().userData.zid;
			SitInAHand((PokerSession)SmartfoxConnectionManager.Instance.activeSession);
			UnreachableProtectTableReconnectInfo reported = null;
			CasinoApp.Instance.features.GetFeature<PokerTableDisconnectManager>().UnreachableProtectTableReconnected += info => reported = info;
			GameObject prefab = new GameObject("TableReconnectedUnreachableProtectBanner");
			prefab.SetActive(false);
			typeof(TableReconnectedUnreachableProtectBanner).GetField("chipsDeltaAmountLabel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.SetValue(prefab.AddComponent<TableReconnectedUnreachableProtectBanner>(), NGUITools.AddChild(prefab).AddComponent<UILabel>());
			UnityEngine.Object.DontDestroyOnLoad(prefab);
			StandInPlayer.AddAsset(prefab.name, prefab);
			bool handOver = false;
			game.Log += line => handOver |= line.EndsWith(": clear ");

			// The hand goes on without the user (its turn times out) and ends before the client sees the drop.
			game.rooms.Find(r => r.isGame && r.users.Exists(u => u.zid == zid)).users.Find(u => u.zid == zid).Close();
			Stopwatch waited = Stopwatch.StartNew();
			while (!handOver && waited.Elapsed.TotalSeconds < 10)
			{
				Thread.Sleep(20);
			}
			Assert.True(handOver, "the hand did not end");

			Assert.True(StandInPlayer.Run(() => reported != null, 10f), "no unreachable-protect reconnect reported");
			Assert.Equal(UnreachableProtectReconnectCase.HandComplete, reported.Case);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<UILabel>(), label => label.text == reported.ActualChipsDelta.ToString("#,0") && label.gameObject.activeInHierarchy);
		}
	}
}
