using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Host;
using UnityEngine;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Platform;
using Wellezo.Poker;
using Wellezo.Poker.HandStrengthMeter;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.UI.Chat;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;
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
			Assert.True(StandInPlayer.Run(() => joined.IsSet, Seconds), "bob is not at the table");
			bob.SendMessage(new Sit { seatNumber = 5, buyInAmount = BuyIn });
			Assert.True(StandInPlayer.Run(() => this.model.GetPlayerAtSeat(5) != null, Seconds), "bob is not seated");
			scene.chatButton.ShowChatWindow("chat", null);

			scene.playerChat.SendChatMessage(string.Empty, PlayerChatWindow.ChatMessageType.CustomMessage);
			scene.playerChat.SendChatMessage("hello table", PlayerChatWindow.ChatMessageType.CustomMessage);
			bob.SendMessage(new Wellezo.Casino.Chat.SendChat(new string[] { "hi alice", null }));

			Assert.True(StandInPlayer.Run(() => TableScene.Lines(scene.playerChat).Length == 2, Seconds), string.Join(",", TableScene.Lines(scene.playerChat)));
			Assert.Contains("[FF0000]alice: [FFFFFF]hello table", TableScene.Lines(scene.playerChat));
			Assert.Contains("[FF0000]bob: [FFFFFF]hi alice", TableScene.Lines(scene.playerChat));
			Assert.Equal("hi alice", scene.Says(5));
			Assert.Equal("hello table", scene.Says(this.model.userSeat));
			Assert.True(StandInPlayer.Run(() => bobHeard.Contains("hello table|"), Seconds));
			Assert.DoesNotContain("||", "|" + bobHeard);
			Assert.True(StandInPlayer.Run(() => TableScene.Lines(scene.dealerChat).Length > 0, Seconds), "no dealer line");
			Assert.True(StandInPlayer.Run(() => TableScene.Lines(scene.dealerChat).Any(line => line.EndsWith(" posts the small blind of 50")), Seconds), string.Join(",", TableScene.Lines(scene.dealerChat)));
			Assert.All(TableScene.Lines(scene.dealerChat), line => Assert.DoesNotContain("dealerchatV2.", line));
			bob.SendMessage(new Wellezo.Casino.Chat.SendChat(new string[] { "a line too long for the speech bubble over bob's seat", null }));
			Assert.True(StandInPlayer.Run(() => scene.Says(5) == "...", Seconds), scene.Says(5));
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
	
		[Fact]
		public void TheHandStrengthMeterRatesMyCardsAfterTheFlopAndAgainOnTheTurnAndRiver()
		{
			TableScene scene = new TableScene();
			StandInPlayer.Run(null, 0.05f);
			List<Card> board = new List<Card>();
			List<float> shown = new List<float>();
			List<float> expected = new List<float>();
			TableState.FlopHandler flop = cards => { board.AddRange(cards); Rate(scene, board, shown, expected); };
			TableState.StreetHandler card = dealt => { board.Add(dealt); Rate(scene, board, shown, expected); };
			TableState.RiverHandler river = dealt => card(dealt);
			TableState.FlopDealt += flop;
			TableState.StreetDealt += card;
			TableState.RiverDealt += river;
			this.tearDown += () => { TableState.FlopDealt -= flop; TableState.StreetDealt -= card; TableState.RiverDealt -= river; };

			this.PlayHand(table => table.CallOrCheck(), () => false);

			Assert.Equal(3, shown.Count);
			for (int i = 0; i < shown.Count; i++)
			{
				Assert.InRange(shown[i], expected[i] - 0.01f, expected[i] + 0.01f);
			}
		}

		/// <summary>What the meter shows now, and the strength of my cards with the board so far.</summary>
		private void Rate(TableScene scene, List<Card> board, List<float> shown, List<float> expected)
		{
			Card[] mine = this.model.holeCardsBySeat[this.model.userSeat];
			shown.Add(scene.handStrengthMeter.hsmSlider.value);
			expected.Add(Hand.Create(new List<Card>(mine).ConvertAll(c => new HandStrengthMeterCard(c)), board.ConvertAll(c => new HandStrengthMeterCard(c)), 2, 2).Strength);
		}

		[Fact]
		public void TheBestHandIsFoundFromHoleAndBoardCards()
		{
			Func<string, BestHandCalculator.BestHandType> best = cards =>
			{
				List<HandStrengthMeterCard> all = new List<string>(cards.Split(' ')).ConvertAll(c => new HandStrengthMeterCard(
					(Card.Suit)"dhsc".IndexOf(c[c.Length - 1]), (Card.Rank)(" A23456789TJQK".IndexOf(c[0]) == 1 ? 14 : " A23456789TJQK".IndexOf(c[0]))));
				BestHandResult result = BestHandCalculator.Instance.CalculateBestHand(all.GetRange(0, 2), all.GetRange(2, all.Count - 2));
				Assert.Equal(Math.Min(5, all.Count), result.CardsInBestHand.Count);
				Assert.All(result.CardsInBestHand, c => Assert.True(c.isUsedInBestHand));
				return result.CurrentBestHandType;
			};

			Assert.Equal(BestHandCalculator.BestHandType.HighCard, best("Ad 9c 2h 5s 7d"));
			Assert.Equal(BestHandCalculator.BestHandType.TopPair, best("Kd 9c Kh 5s 7d"));
			Assert.Equal(BestHandCalculator.BestHandType.Pair, best("5d 9c Kh 5s 7d"));
			Assert.Equal(BestHandCalculator.BestHandType.TwoPair, best("5d 9c 9h 5s 7d Kc"));
			Assert.Equal(BestHandCalculator.BestHandType.Straight, best("Ad 2c 3h 4s 5d Kc Kh"));
			Assert.Equal(BestHandCalculator.BestHandType.Straight, best("Td Jc Qh Ks Ad 2c"));
			Assert.Equal(BestHandCalculator.BestHandType.Flush, best("2d 9d 3h Jd 5d Kd 4c"));
			Assert.Equal(BestHandCalculator.BestHandType.FullHouse, best("5d 5c 9h 9s 9d 5h"));
			Assert.Equal(BestHandCalculator.BestHandType.FourOfAKind, best("9c 5c 9h 9s 9d 5h"));
			Assert.Equal(BestHandCalculator.BestHandType.StraightFlush, best("5h 6h 7h 8h 9h Th"));
			Assert.Equal(BestHandCalculator.BestHandType.RoyalFlush, best("Ah Kh Qh Jh Th 9h"));
		}
	
		[Fact]
		public void EachSeatsChicletShowsItsPlayerAndChipsTheActingOneIsMarkedAndTheWinnerShowsTheWin()
		{
			TableScene scene = new TableScene();
			StandInPlayer.Run(null, 0.05f);
			List<string> atMyTurn = new List<string>();
			TableState.MarkTurnHandler turn = (player, seconds) =>
			{
				if (player.seatNumber == this.model.userSeat)
				{
					atMyTurn.Add(scene.Shown(this.model.userSeat) + "|" + scene.chiclets[this.model.userSeat].fsm.Fsm.EventsSent.Count(e => e == FSMEvents.TurnChanged));
				}
			};
			TableState.PlayerWithActionUpdated += turn;
			this.tearDown += () => TableState.PlayerWithActionUpdated -= turn;

			List<PokerWinner> winners = this.PlayHand(table => table.CallOrCheck(), () => false);

			Assert.Matches("^alice [0-9,.\\s]+\\|1$", atMyTurn[0]);
			foreach (PokerWinner winner in winners)
			{
				Assert.Equal(this.model.GetPlayerAtSeat(winner.seatNumber).name + " " + winner.newTableStack.ToString("N0"), scene.Shown(winner.seatNumber));
				Assert.Contains(FSMEvents.NormalWin, scene.chiclets[winner.seatNumber].fsm.Fsm.EventsSent);
			}
			foreach (int seat in new[] { 0, this.model.userSeat })
			{
				if (!winners.Exists(w => w.seatNumber == seat))
				{
					Assert.DoesNotContain(FSMEvents.NormalWin, scene.chiclets[seat].fsm.Fsm.EventsSent);
				}
			}
			Assert.Equal("", scene.Shown(8).Trim());
		}
	}
}
