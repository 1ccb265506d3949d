using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The user at the stand-in's first table (blinds 50/100): logged in and in the table's room.
	/// </summary>
	[Collection("StandInPlayer")]
	public partial class TableTests : IDisposable
	{
		private const long BuyIn = 5000;
		private const float Seconds = 10;

		private readonly GameServer server;
		private readonly SmartFoxTestSession session;
		private readonly List<string> serverLog = new List<string>();
		private Action tearDown;

		public TableTests()
		{
			StandInPlayer.Reset();
			new CasinoApp();
			this.server = new GameServer(0, new Dictionary<string, string>(), 0);
			this.server.Log += line => { lock (this.serverLog) { this.serverLog.Add(line); } };
			this.session = new SmartFoxTestSession();
			ManualResetEventSlim joined = new ManualResetEventSlim();
			this.session.connected += () => this.session.LogIn(new Login { zid = "alice", password = "any" }, "TexasHoldemUp");
			this.session.loggedIn += () => this.session.SendMessage(new SuperJoin { roomToJoin = 2 });
			this.session.AddResponseHandler(JoinOk.Command, (key, packet) => joined.Set());
			this.session.Open(this.server.Port);
			Assert.True(StandInPlayer.Run(() => joined.IsSet, Seconds), "not in the table's room");
		}

		public void Dispose()
		{
			if (this.tearDown != null)
			{
				this.tearDown();
			}
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			this.session.Dispose();
			this.server.Dispose();
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		/// <summary>
		/// A second user, bob, joins the table's room and sits at seat 5 with the buy-in; he calls or checks on each turn.
		/// </summary>
		private SmartFoxTestSession BobSits(Action<SmartFoxTestSession> before = null)
		{
			SmartFoxTestSession bob = new SmartFoxTestSession();
			this.tearDown += bob.Dispose;
			if (before != null)
			{
				before(bob);
			}
			ManualResetEventSlim joined = new ManualResetEventSlim();
			bob.connected += () => bob.LogIn(new Login { zid = "bob", password = "any" }, "TexasHoldemUp");
			bob.loggedIn += () => bob.SendMessage(new SuperJoin { roomToJoin = 2 });
			bob.AddResponseHandler(JoinOk.Command, (key, packet) => joined.Set());
			bob.AddResponseHandler(MarkTurn.Command, (key, packet) => { if (((MarkTurn)packet).seatNumber == 5) bob.SendMessage(new Wellezo.Casino.Platform.SmartFox.Packets.Request.Call()); });
			bob.Open(this.server.Port);
			Assert.True(StandInPlayer.Run(() => joined.IsSet, Seconds), "bob is not at the table");
			bob.SendMessage(new Sit { seatNumber = 5, buyInAmount = BuyIn });
			return bob;
		}

		[Fact]
		public void APlayerWithNoChipsLeftIsStoodUpAndItsTableFollowsTheHandsDealtToTheOthers()
		{
			List<int> mySeats = new List<int>();
			List<string> dealt = new List<string>();
			int blinds = 0;
			Wellezo.Poker.Table.State.TableState.UserSeatChangedHandler seated = mySeats.Add;
			Wellezo.Poker.Table.State.TableState.NewHandDealtHandler newHand = (seats, smallBlind) => dealt.Add(string.Join(",", seats));
			Wellezo.Poker.Table.State.TableState.BlindPostedHandler blind = (player, amount, stack) => blinds++;
			Wellezo.Poker.Table.State.TableState.UserSeatChanged += seated;
			Wellezo.Poker.Table.State.TableState.NewHandDealt += newHand;
			Wellezo.Poker.Table.State.TableState.BlindPosted += blind;
			this.tearDown += () => { Wellezo.Poker.Table.State.TableState.UserSeatChanged -= seated; Wellezo.Poker.Table.State.TableState.NewHandDealt -= newHand; Wellezo.Poker.Table.State.TableState.BlindPosted -= blind; };
			this.feature.SetUpTable(new Wellezo.Casino.Utility.CheckableDictionary(new Dictionary<string, object>
			{
				{ "RoomType", 0 }, { "maxPlayers", 9 }, { "smallBlind", 50L }, { "bigBlind", 100L }, { "maxBuyin", 10000L }, { Wellezo.Casino.Auth.UserData.ZidKey, "alice" }
			}));

			// Alice sits with no chips: she is not dealt in but stood up.
			this.session.SendMessage(new Sit { seatNumber = 3, buyInAmount = 0 });
			Assert.True(StandInPlayer.Run(() => mySeats.Count == 2, Seconds), string.Join(",", mySeats));
			Assert.Equal(new[] { 3, -1 }, mySeats);
			Assert.False(this.model.hasUserSeated);
			Assert.Null(this.model.GetPlayerAtSeat(3));

			this.BobSits();
			Assert.True(StandInPlayer.Run(() => dealt.Count > 0 && blinds == 2, Seconds), "alice's table did not follow the hand");
			Assert.Equal("0,5", dealt[0]);
			Assert.Equal(new[] { 3, -1 }, mySeats);
		}

		[Fact]
		public void AHandThatStartsBeforeTheTablesSitStructureComesWaitsForItAndKnowsEverySeatedPlayer()
		{
			Wellezo.Poker.Table.PokerTableFeature table = this.feature;
			this.BobSits();
			// The hand's packets reach my connection before the table is set up, so they are routed before the answer to its ReplayState.
			Assert.True(SpinWait.SpinUntil(() => { lock (this.serverLog) return this.serverLog.Contains("table 2: markTurn 0,0,20"); }, 5000), "no hand");
			Thread.Sleep(200);
			table.SetUpTable(new Wellezo.Casino.Utility.CheckableDictionary(new Dictionary<string, object>
			{
				{ "RoomType", 0 }, { "maxPlayers", 9 }, { "smallBlind", 50L }, { "bigBlind", 100L }, { "maxBuyin", 10000L }, { Wellezo.Casino.Auth.UserData.ZidKey, "alice" }
			}));

			Assert.True(StandInPlayer.Run(() => this.model.isHandInProgress, Seconds), "the table did not follow the hand");
			Assert.Equal("standin1", this.model.GetPlayerAtSeat(0).name);
			Assert.Equal("bob", this.model.GetPlayerAtSeat(5).name);
			Assert.Equal(new List<int> { 0, 5 }, this.model.seatsDealtInThisHand);
		}

		[Fact]
		public void AHandsPacketsReachTheSessionParsed()
		{
			List<ISmartFoxPacket> packets = new List<ISmartFoxPacket>();
			int mySeat = -1;
			ManualResetEventSlim cleared = new ManualResetEventSlim();
			this.session.AddGlobalResponseHandler((key, packet) =>
			{
				lock (packets)
				{
					packets.Add(packet);
				}
				if (packet is SitJoined && ((SitJoined)packet).zid == "alice")
				{
					mySeat = ((SitJoined)packet).seat;
				}
				else if (packet is MarkTurn && ((MarkTurn)packet).seatNumber == mySeat)
				{
					this.session.SendMessage(new Wellezo.Casino.Platform.SmartFox.Packets.Request.Call());
				}
				else if (packet is Clear)
				{
					cleared.Set();
				}
			});
			this.session.SendMessage(new Sit { seatNumber = -1, buyInAmount = BuyIn });
			Assert.True(StandInPlayer.Run(() => cleared.IsSet, Seconds), "the hand did not end");

			SitJoined me = packets.OfType<SitJoined>().Single();
			Assert.Equal(BuyIn, me.buyin);
			DealHoleCards deal = packets.OfType<DealHoleCards>().Single();
			Assert.Equal(new List<int> { 0, mySeat }, deal.seatsDealt);
			Assert.Equal(2, packets.OfType<PostBlind>().Count());
			Street street = packets.OfType<Street>().Single();
			Assert.InRange(street.card.GetRank(), 2, 14);
			MakePot lastPot = packets.OfType<MakePot>().Last();
			Assert.Equal(1, lastPot.numberOfPots);

			Winners winners = packets.OfType<Winners>().Single();
			Assert.Equal(winners.numberOfWinners, winners.winners.Count);
			long won = 0;
			foreach (Winners.Winner winner in winners.winners)
			{
				Assert.Equal(2, winner.holeCards.Count);
				Assert.Equal(5, winner.handCards.Count);
				Assert.StartsWith("handresult.", winner.handDescription);
				won += winner.amount;
			}
			Assert.Equal(lastPot.pots[0], won);
			UpdateChips chips = packets.OfType<UpdateChips>().Single();
			Assert.Equal(BuyIn + TableRoom.StandInStack, chips.PlayerChipUpdates.Sum(update => update.chipCount));
			foreach (Winners.Winner winner in winners.winners)
			{
				Assert.Equal(winner.winnerTableStack, chips.PlayerChipUpdates.Single(update => update.seatNumber == winner.seatNumber).chipCount);
			}
		}
	}
}
