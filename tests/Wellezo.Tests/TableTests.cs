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
			Assert.Equal(winners.someNumber, winners.winners.Count);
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
