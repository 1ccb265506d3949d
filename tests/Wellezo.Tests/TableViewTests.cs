using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Host;
using UnityEngine;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Poker;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.UI.Chat;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The table screen's views (host's TableScene) on the table that TableTests sits at.
	/// </summary>
	public partial class TableTests
	{
		[Fact]
		public void AChatLineIsSentToTheTableAndShownInTheWindowsAnEmptyOneIsNotAndDealerLinesGoToTheDealerWindow()
		{
			TableScene scene = new TableScene();
			this.SitDown();
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated, Seconds), "not seated");
			SmartFoxTestSession bob = new SmartFoxTestSession();
			this.tearDown += bob.Dispose;
			string bobHeard = string.Empty;
			bob.AddResponseHandler("QuickChat", (key, packet) => bobHeard += ((Wellezo.Casino.Chat.QuickChatMessage)packet).Values[0] + "|");
			ManualResetEventSlim joined = new ManualResetEventSlim();
			bob.connected += () => bob.LogIn(new Login { zid = "bob", password = "any" }, "TexasHoldemUp");
			bob.loggedIn += () => bob.SendMessage(new SuperJoin { roomToJoin = 2 });
			bob.AddResponseHandler(JoinOk.Command, (key, packet) => joined.Set());
			bob.Open(this.server.Port);
			Assert.True(joined.Wait(TimeSpan.FromSeconds(Seconds)), "bob is not at the table");
			bob.SendMessage(new Sit { seatNumber = 5, buyInAmount = BuyIn });
			Assert.True(StandInPlayer.Run(() => this.model.GetPlayerAtSeat(5) != null, Seconds), "bob is not seated");
			scene.chatButton.ShowChatWindow("chat", null);

			scene.playerChat.SendChatMessage(string.Empty, PlayerChatWindow.ChatMessageType.CustomMessage);
			scene.playerChat.SendChatMessage("hello table", PlayerChatWindow.ChatMessageType.CustomMessage);
			bob.SendMessage(new Wellezo.Casino.Chat.SendChat(new string[] { "hi alice", null }));

			Assert.True(StandInPlayer.Run(() => TableScene.Lines(scene.playerChat).Length == 2, Seconds), string.Join(",", TableScene.Lines(scene.playerChat)));
			Assert.Contains("[FF0000]alice: [FFFFFF]hello table", TableScene.Lines(scene.playerChat));
			Assert.Contains("[FF0000]bob: [FFFFFF]hi alice", TableScene.Lines(scene.playerChat));
			Assert.True(StandInPlayer.Run(() => bobHeard.Contains("hello table|"), Seconds));
			Assert.DoesNotContain("||", "|" + bobHeard);
			Assert.True(StandInPlayer.Run(() => TableScene.Lines(scene.dealerChat).Length > 0, Seconds), "no dealer line");
			Assert.All(TableScene.Lines(scene.dealerChat), line => Assert.StartsWith("[FFFFFF]dealerchatV2.", line));
		}
	
		[Fact]
		public void TheDealerPuckMovesToTheDealersSeatAtEachHand()
		{
			TableScene scene = new TableScene();
			List<int> dealers = new List<int>();
			TableState.DealerSeatChangedHandler dealt = seat => dealers.Add(seat);
			TableState.DealerSeatChanged += dealt;
			this.tearDown += () => TableState.DealerSeatChanged -= dealt;
			this.PlayHand(table => table.Fold(), () => dealers.Count > 1);

			Assert.Equal(this.model.dealerSeat, dealers[dealers.Count - 1]);
			Assert.Equal(dealers[dealers.Count - 1] + 1, scene.dealerPuck.fsm.FsmVariables.GetFsmInt(FSMVariableKeys.SeatNumber).Value);
			Assert.Equal(dealers.Count, scene.dealerPuck.fsm.Fsm.EventsSent.Count(e => e == FSMEvents.DealerSeatChanged));
		}
	
		[Fact]
		public void TheActionButtonsRaiseByTheAmountGivenCallAndFold()
		{
			TableScene scene = new TableScene();
			List<string> mine = new List<string>();
			TableState.RaiseHandler raised = (player, call, stack) => { if (player.seatNumber == this.model.userSeat) mine.Add("raise " + call); };
			TableState.CallHandler called = (player, amount) => { if (player.seatNumber == this.model.userSeat) mine.Add("call"); };
			TableState.CheckHandler checkedBy = player => { if (player.seatNumber == this.model.userSeat) mine.Add("call"); };
			TableState.FoldHandler folded = player => { if (player.seatNumber == this.model.userSeat) mine.Add("fold"); };
			TableState.PlayerRaised += raised;
			TableState.PlayerCalled += called;
			TableState.PlayerChecked += checkedBy;
			TableState.PlayerFolded += folded;
			this.tearDown += () => { TableState.PlayerRaised -= raised; TableState.PlayerCalled -= called; TableState.PlayerChecked -= checkedBy; TableState.PlayerFolded -= folded; };
			scene.raiseButton.betAction.raiseAmount = 300;
			BetActionButton[] presses = { scene.raiseButton, scene.callButton, scene.foldButton };
			int turns = 0;

			this.PlayHand(table => presses[Math.Min(turns++, presses.Length - 1)].OnPress(false), () => mine.Contains("fold"));

			Assert.Equal(new[] { "raise 300", "call", "fold" }, mine);
		}
	}
}
