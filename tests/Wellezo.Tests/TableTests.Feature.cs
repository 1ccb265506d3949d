using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Chat;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// A hand at the stand-in's first table (blinds 50/100) through PokerTableFeature and the table state machine,
	/// as the program sets them up once the session has joined the table's room.
	/// </summary>
	public partial class TableTests
	{
		private PokerTableFeature featureFound;

		private PokerTableFeature feature
		{
			get
			{
				if (this.featureFound == null)
				{
					SmartfoxConnectionManager.Instance.SetActiveSession(this.session);
					CasinoApp.Instance.features.GetFeatureSafe<PokerTableFeature>((found, name, successful) => this.featureFound = (PokerTableFeature)found);
					Assert.True(StandInPlayer.Run(() => this.featureFound != null, Seconds));
					this.tearDown += () => this.featureFound.TearDownTable();
				}
				return this.featureFound;
			}
		}

		private PokerTableModel model
		{
			get { return this.feature.tableStateMachine.table; }
		}

		private void SitDown()
		{
			this.feature.SetUpTable(new CheckableDictionary(new Dictionary<string, object>
			{
				{ "RoomType", 0 }, { "maxPlayers", 9 }, { "smallBlind", 50L }, { "bigBlind", 100L }, { "maxBuyin", 10000L },
				{ Wellezo.Casino.Auth.UserData.ZidKey, "alice" }, { TableConfiguration.BuyInAmountKey, BuyIn }
			}));
		}

		/// <summary>
		/// Plays my turns with the given action until the hand is over.
		/// </summary>
		private List<PokerWinner> PlayHand(Action<PokerTableFeature> onMyTurn, Func<bool> over)
		{
			List<PokerWinner> won = null;
			TableState.MarkTurnHandler turn = (player, seconds) =>
			{
				if (player != null && player.seatNumber == this.model.userSeat)
				{
					onMyTurn(this.feature);
				}
			};
			TableState.WinnersHandler winners = list => won = list;
			TableState.PlayerWithActionUpdated += turn;
			TableState.HandWon += winners;
			try
			{
				this.SitDown();
				Assert.True(StandInPlayer.Run(() => won != null || over(), Seconds), "the hand did not end");
			}
			finally
			{
				TableState.PlayerWithActionUpdated -= turn;
				TableState.HandWon -= winners;
			}
			return won;
		}

		[Fact]
		public void SittingWithABuyInPutsTheSeatsAndChipsInTheModel()
		{
			this.SitDown();
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated && this.model.GetPlayerAtSeat(this.model.userSeat) != null, Seconds));
			PlayerData me = this.model.GetPlayerAtSeat(this.model.userSeat);
			Assert.Equal("alice", me.zid);
			Assert.Equal(BuyIn, me.tableStack + me.currentBet);
			Assert.Equal(BuyIn, this.feature.lastBuyInAmount);
			PlayerData standIn = this.model.GetPlayerAtSeat(0);
			Assert.Equal("standin1", standIn.zid);
			Assert.Equal(TableRoom.StandInStack, standIn.tableStack + standIn.currentBet);
		}

		[Fact]
		public void AHandWhereICallEndsWithTheWinnersAndThePotInTheirChips()
		{
			int blinds = 0;
			Wellezo.Casino.Platform.Card[] myCards = null;
			TableState.BlindPostedHandler blind = (player, amount, stack) => blinds++;
			TableState.HoleCardsDealtHandler dealt = (first, second) => myCards = new[] { first, second };
			TableState.BlindPosted += blind;
			TableState.HoleCardsDealt += dealt;
			List<PokerWinner> winners;
			try
			{
				winners = this.PlayHand(table => table.CallOrCheck(), () => false);
			}
			finally
			{
				TableState.BlindPosted -= blind;
				TableState.HoleCardsDealt -= dealt;
			}
			Assert.Equal(2, blinds);
			Assert.Equal(myCards, this.model.holeCardsBySeat[this.model.userSeat]);
			Assert.Equal(PokerTableModel.CommunityCardCount, this.model.activeCommunityCardCount);
			Assert.NotEmpty(winners);
			PlayerData me = this.model.GetPlayerAtSeat(this.model.userSeat);
			PlayerData standIn = this.model.GetPlayerAtSeat(0);
			Assert.Equal(BuyIn + TableRoom.StandInStack, me.tableStack + standIn.tableStack);
			foreach (PokerWinner winner in winners)
			{
				Assert.Equal(winner.newTableStack, this.model.GetPlayerAtSeat(winner.seatNumber).tableStack);
			}
			if (winners.Count == 1)
			{
				PlayerData winnerData = this.model.GetPlayerAtSeat(winners[0].seatNumber);
				long start = winnerData == me ? BuyIn : TableRoom.StandInStack;
				Assert.Equal(start + winners[0].chipsWon / 2, winnerData.tableStack);
			}
			Assert.Equal(winners.Select(w => w.seatNumber).ToArray(), this.model.seatsWhoWonLastPot);
		}

		[Fact]
		public void WhenIFoldMySeatIsOutOfTheHandTheDealerSaysSoAndTheOtherWinsByDefault()
		{
			long standInStack = 0;
			List<string> dealerLines = new List<string>();
			SmartfoxChat chat = null;
			CasinoApp.Instance.features.GetFeatureSafe<SmartfoxChat>((found, name, successful) => chat = (SmartfoxChat)found);
			Assert.True(StandInPlayer.Run(() => chat != null, Seconds));
			chat.dealerMessageReceived += dealerLines.Add;
			TableState.DefaultWinnerHandler byDefault = (player, stack, pots) => standInStack = stack;
			TableState.PlayerWonByDefault += byDefault;
			try
			{
				this.PlayHand(table => table.Fold(), () => standInStack > 0);
			}
			finally
			{
				TableState.PlayerWonByDefault -= byDefault;
				chat.dealerMessageReceived -= dealerLines.Add;
			}
			Assert.Contains(this.model.GetPlayerAtSeat(this.model.userSeat).name + " folds", dealerLines);
			Assert.DoesNotContain(this.model.userSeat, this.model.seatsStillInHand);
			Assert.False(this.model.GetPlayerAtSeat(this.model.userSeat).IsInHand);
			Assert.True(StandInPlayer.Run(() => this.model.GetPlayerAtSeat(0).tableStack == standInStack, Seconds));
			Assert.True(standInStack > TableRoom.StandInStack);
		}

		[Fact]
		public void MyRaiseReachesTheTableWithItsAmountAndOneBelowTheMinimumBecomesTheMinimum()
		{
			List<long> myRaises = new List<long>();
			long minimumAtMyFirstTurn = 0;
			TableState.RaiseHandler raised = (player, bet, stack) =>
			{
				if (player.seatNumber == this.model.userSeat)
				{
					myRaises.Add(bet);
				}
			};
			TableState.PlayerRaised += raised;
			try
			{
				this.PlayHand(table =>
				{
					if (minimumAtMyFirstTurn == 0)
					{
						minimumAtMyFirstTurn = this.model.minimumRaise;
						table.Raise(1);
					}
					else if (myRaises.Count == 1)
					{
						table.Raise(700);
					}
					else
					{
						table.CallOrCheck();
					}
				}, () => false);
			}
			finally
			{
				TableState.PlayerRaised -= raised;
			}
			Assert.Equal(new long[] { minimumAtMyFirstTurn, 700 }, myRaises.ToArray());
		}

		[Fact]
		public void StandingUpAndLeavingTearsTheTableDown()
		{
			bool disposed = false;
			this.feature.OnTableDisposed += () => disposed = true;
			this.SitDown();
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated, Seconds));
			this.feature.LeaveTable();
			Assert.True(disposed);
			Assert.Null(this.feature.tableStateMachine);
			Assert.True(StandInPlayer.Run(() => { lock (this.serverLog) { return this.serverLog.Any(line => line.Contains("userLost")); } }, Seconds));
		}

		private class Listener : IEventListener
		{
			public readonly List<string> events = new List<string>();

			public void OnGameEvent(string eventName, CheckableDictionary data)
			{
				this.events.Add(eventName);
			}

			public void OnSelectInEvent(string eventName, string variableName, int val, CheckableDictionary data)
			{
			}

			public void OnSelectBoolEvent(string eventName, string variableName, bool val, CheckableDictionary data)
			{
			}

			public void OnSelectStringEvent(string eventName, string variableName, string val, CheckableDictionary data)
			{
			}
		}

		[Fact]
		public void ALateListenerGetsTheEventsFiredBeforeItSubscribedInOrder()
		{
			this.SitDown();
			this.feature.CallOrCheck();
			this.feature.Fold();
			Listener listener = new Listener();
			this.feature.tableStateMachine.SubscribeToAllEvents(listener);
			Assert.Equal(new[] { PokerTableFeature.CallOrCheckEvent, PokerTableFeature.FoldEvent }, listener.events.ToArray());
			this.feature.Raise(300);
			Assert.Equal(PokerTableFeature.RaiseEvent, listener.events.Last());
		}
	}
}
