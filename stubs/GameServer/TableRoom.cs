// Stand-in for the game server's poker tables: one table per game room. It seats the client with its buy-in next
// to a stand-in player, posts blinds, deals hole cards from a shuffled deck, marks turns, applies the client's
// fold, call and raise (a raise below the minimum counts as the minimum raise), calls for its own player, deals
// flop, turn and river, builds the pot, names the winner by hand rank and updates chips. It answers in the
// '%xt%command%room%field…%' string form that the client's response classes parse:
//   sitStructure  per player: seat, name, chips, picture, zid, points, rank, network, tourney state, large picture,
//                 achievement rank, network id, profile, gift, status, current bet, -, -, protocol, capabilities,
//                 client type, first time, hidden gifts
//   sitJoined     name, chat id, buy-in, seat, picture, zid, total chips, rank, network, -, large picture,
//                 achievement rank, network id, profile, gift, -, play level (the user's level), protocol, capabilities, client type, …
//   turnChanged   dealer seat, hand number (a new hand)
//   dealHoles     (to each user in the room) its seat (-1: none), rank, suit, rank, suit (0s: not dealt in), small blind
//                 seat, seats dealt…; a seated player with no chips left is not dealt in: it stands up (userLost)
//   postBlind     seat, amount, stack           markTurn   seat, seconds elapsed, turn timeout
//   timeoutWarning  {"missedTurns","maxMissedTurns"} to a user whose turn timed out (it checks or folds for it), and
//                 missedTurns 0 once it acts again
//   callOption    chips to call                 raiseOption  call, minimum raise, maximum raise
//   call          seat, chips put in, stack     raise      seat, whole bet this round, stack       fold  seat
//   makePot       pot count, pots…, total       flop       three rank, suit pairs    street, river  rank, suit
//   winners       count, then per winner: seat, stack, hole cards (4), hand description, chips won, best hand (10)
//   defaultWinner seat, stack, pot ids…         updateChips  per player: seat, chips, points
//   clear         -                             userLost   seat
//   tableState    (to a seated user who comes back) one JSON data object: players (with their levels), pots, hole and community cards,
//                 dealer, seat with action, call and raise amounts, blinds, whether a hand is in progress, and
//                 unreachableProtectInfo {handCompleted, chipDelta, …} when a hand ended while its connection was gone
// Cards are rank 2..14 (ace high) and suit 0..3. Bets go into one pot. It is not a game server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

namespace GameServerStandIn
{
	public partial class TableRoom
	{
		public const int StandInStack = 100000;
		public const int TurnTimeout = 20;
		public const int MaxMissedTurns = 3;
		private const int NextHandDelayMilliseconds = 3000;
		private const long CategoryWeight = 15 * 15 * 15 * 15 * 15;

		private static readonly string[] HandNames =
		{
			"handresult.High Card", "handresult.Pair", "handresult.Two Pair", "handresult.Three of a Kind", "handresult.Straight",
			"handresult.Flush", "handresult.Full House", "handresult.Four of a Kind", "handresult.Straight Flush", "handresult.Royal Flush"
		};

		private class Seat
		{
			public ClientConnection client;
			public string zid;
			public long stack;
			public long bet;
			public bool inHand;
			public bool acted;
			public int missedTurns;
			public int[] holes;
			public long handStartStack;
			/// <summary>The chips won or lost in a hand that ended while the user's connection was gone.</summary>
			public long? protectedDelta;
		}

		private readonly GameServer server;
		private readonly Room room;
		private readonly Seat[] seats;
		private readonly Random random = new Random();
		private readonly List<int> deck = new List<int>();
		private readonly List<int> board = new List<int>();
		private Timer nextHand;
		private Timer turnTimer;
		private bool handInProgress;
		private int dealer = -1;
		private int handNumber;
		private int turn = -1;
		private long pot;
		private long currentBet;
		private long lastRaise;

		public TableRoom(GameServer server, Room room)
		{
			this.server = server;
			this.room = room;
			this.seats = new Seat[room.maxUsers];
			this.seats[0] = new Seat { zid = "standin1", stack = this.TournamentStack(StandInStack) };
		}

		private static readonly Dictionary<Room, TableRoom> tables = new Dictionary<Room, TableRoom>();

		/// <summary>
		/// Answers a table command of a client in a game room; false when the command is not a table's.
		/// </summary>
		public static bool Handle(GameServer server, ClientConnection client, string command, Dictionary<string, object> data)
		{
			TableRoom table;
			lock (tables)
			{
				Room room;
				lock (server.clients)
				{
					room = server.rooms.Find(r => r.isGame && r.users.Contains(client));
				}
				if (room == null || !(command == "replayState" || command == "sit" || command == "act" || command == "standUp" || command == "tipTheDealer" || command == "buyGift"))
				{
					return false;
				}
				if (!tables.TryGetValue(room, out table))
				{
					table = new TableRoom(server, room);
					tables[room] = table;
				}
			}
			lock (table)
			{
				switch (command)
				{
					case "replayState":
						Seat mine = table.seats.FirstOrDefault(s => s != null && s.client == client);
						if (mine != null)
						{
							table.SendTableState(client, mine);
						}
						else
						{
							table.SendSitStructure(client);
						}
						break;
					case "sit":
						table.Sit(client, Convert.ToInt32(data["seatNumber"], CultureInfo.InvariantCulture), Convert.ToInt64(data["buyInAmount"], CultureInfo.InvariantCulture));
						break;
					case "act":
						table.Act(client, Convert.ToString(data["action"], CultureInfo.InvariantCulture), data.ContainsKey("chips") ? Convert.ToInt64(data["chips"], CultureInfo.InvariantCulture) : 0);
						break;
					case "standUp":
						table.StandUp(client);
						break;
					case "tipTheDealer":
						table.TipTheDealer(client, Convert.ToInt64(data["amount"], CultureInfo.InvariantCulture));
						break;
					case "buyGift":
						table.BuyGift(client, Convert.ToInt32(data["giftId"], CultureInfo.InvariantCulture), Convert.ToString(data["toZid"], CultureInfo.InvariantCulture));
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// A user whose connection dropped while seated takes its seat back with its new connection and joins the table's room
		/// (a seat that the same connection left is not taken back).
		/// </summary>
		public static void Rejoin(GameServer server, ClientConnection client)
		{
			TableRoom table = null;
			Seat seat = null;
			lock (tables)
			{
				foreach (TableRoom candidate in tables.Values.Where(t => t.server == server))
				{
					seat = candidate.seats.FirstOrDefault(s => s != null && s.client != null && s.client != client && s.zid == client.zid && !candidate.Users().Contains(s.client));
					if (seat != null)
					{
						table = candidate;
						break;
					}
				}
			}
			if (table == null)
			{
				return;
			}
			lock (table)
			{
				seat.client = client;
				// A next hand whose timer fired while no one was in the room never started: the player's return starts one.
				if (!table.handInProgress)
				{
					table.ScheduleNextHand();
				}
			}
			server.Write("table " + table.room.id + ": " + client.zid + " is back");
			server.Join(client, table.room.id);
		}

		private void Send(ClientConnection client, string command, params object[] fields)
		{
			StringBuilder message = new StringBuilder("%xt%").Append(command).Append('%').Append(this.room.id).Append('%');
			foreach (object field in fields)
			{
				message.Append(Convert.ToString(field, CultureInfo.InvariantCulture)).Append('%');
			}
			client.Send(message.ToString());
		}

		private void Broadcast(string command, params object[] fields)
		{
			this.server.Write("table " + this.room.id + ": " + command + " " + string.Join(",", fields.Select(f => Convert.ToString(f, CultureInfo.InvariantCulture))));
			foreach (ClientConnection client in this.Users())
			{
				this.Send(client, command, fields);
			}
		}

		/// <summary>The room's users as they are now (the server changes them on its clients' threads, under its clients' lock).</summary>
		private ClientConnection[] Users()
		{
			lock (this.server.clients)
			{
				return this.room.users.ToArray();
			}
		}

		private void SendSitStructure(ClientConnection client)
		{
			List<object> fields = new List<object>();
			for (int i = 0; i < this.seats.Length; i++)
			{
				Seat seat = this.seats[i];
				if (seat != null)
				{
					fields.AddRange(new object[] { i, seat.zid, seat.stack, "", seat.zid, 0, 1, "", "", "", 0, 0, "", 0, "", seat.bet, "", "", 1, 0, "standin", 0, 0 });
				}
			}
			this.Send(client, "sitStructure", fields.ToArray());
		}

		/// <summary>
		/// The table as it stands for a seated user, the hand in progress included, as one JSON data object.
		/// </summary>
		private void SendTableState(ClientConnection client, Seat me)
		{
			Func<int, string> card = c => string.Format(CultureInfo.InvariantCulture, "{{\"rank\":{0},\"suit\":{1}}}", c / 4, c % 4);
			StringBuilder players = new StringBuilder();
			for (int i = 0; i < this.seats.Length; i++)
			{
				Seat seat = this.seats[i];
				if (seat != null)
				{
					players.Append(players.Length > 0 ? "," : "").AppendFormat(CultureInfo.InvariantCulture,
						"{{\"seatNumber\":{0},\"zid\":\"{1}\",\"tableStack\":{2},\"currentBet\":{3},\"isInHand\":{4},\"level\":{5}}}", i, seat.zid, seat.stack, seat.bet, this.handInProgress && seat.inHand ? "true" : "false", this.server.Level(seat.zid));
				}
			}
			bool dealt = this.handInProgress && me.holes != null;
			long toCall = Math.Min(this.currentBet - me.bet, me.stack);
			string state = string.Format(CultureInfo.InvariantCulture,
				"{{\"players\":[{0}],\"pots\":[{1}],\"holeCards\":[{2}],\"communityCards\":[{3}],\"dealerSeatNumber\":{4},\"seatNumberWithAction\":{5},\"timeElapsed\":0,\"turnTimeout\":{6},\"callAmount\":{7},\"minimumRaiseAmount\":{8},\"maximumRaiseAmount\":{9},\"smallBlind\":{10},\"bigBlind\":{11},\"inProgress\":{12}}}",
				players, this.pot, dealt ? string.Join(",", me.holes.Select(card)) : "", string.Join(",", this.board.Select(card)), this.dealer, this.turn, this.server.turnTimeoutSeconds,
				toCall, Math.Min(this.currentBet + this.lastRaise, me.bet + me.stack), me.bet + me.stack, this.room.smallBlind, this.room.bigBlind, this.handInProgress ? "true" : "false");
			if (me.protectedDelta != null)
			{
				state = state.Substring(0, state.Length - 1) + ",\"unreachableProtectInfo\":{\"handCompleted\":true,\"usedUnreachableProtects\":1,\"maxUnreachableProtects\":" + MaxMissedTurns + ",\"chipDelta\":" + me.protectedDelta.Value.ToString(CultureInfo.InvariantCulture) + "}}";
				me.protectedDelta = null;
			}
			this.Send(client, "tableState", state);
			if (this.handInProgress && this.turn >= 0 && this.seats[this.turn] == me)
			{
				this.MarkTurn(this.turn);
			}
		}

		private void Sit(ClientConnection client, int seatNumber, long buyIn)
		{
			if (seatNumber < 0 || seatNumber >= this.seats.Length || this.seats[seatNumber] != null)
			{
				seatNumber = Array.FindIndex(this.seats, s => s == null);
			}
			if (seatNumber < 0 || this.seats.Any(s => s != null && s.client == client))
			{
				this.Send(client, "sitTaken", seatNumber);
				return;
			}
			buyIn = this.TakeBuyIn(client.zid, buyIn);
			this.seats[seatNumber] = new Seat { client = client, zid = client.zid, stack = buyIn };
			this.Broadcast("sitJoined", client.zid, client.userId, buyIn, seatNumber, "", client.zid, buyIn, 1, "", "", "", 0, 0, "", 0, "", this.server.Level(client.zid), 1, 0, "standin", 0, 0, "");
			this.BroadcastLeaguesUserInfo();
			if (!this.handInProgress)
			{
				this.StartHand();
			}
		}

		private void StandUp(ClientConnection client)
		{
			int seatNumber = Array.FindIndex(this.seats, s => s != null && s.client == client);
			if (seatNumber < 0)
			{
				return;
			}
			if (this.handInProgress && this.seats[seatNumber].inHand)
			{
				this.Fold(seatNumber);
			}
			this.Leave(seatNumber);
		}

		private int Next(int from, Func<Seat, bool> which)
		{
			for (int i = 1; i <= this.seats.Length; i++)
			{
				int index = (from + i + this.seats.Length) % this.seats.Length;
				if (this.seats[index] != null && which(this.seats[index]))
				{
					return index;
				}
			}
			return -1;
		}

		private void StartHand()
		{
			for (int i = 0; i < this.seats.Length; i++)
			{
				// A player gone (not at a tournament's table), or one with no chips left, is not dealt in: it stands up.
				if (this.seats[i] != null && (this.seats[i].client != null && !this.isTournament && !this.Users().Contains(this.seats[i].client) || this.seats[i].stack == 0))
				{
					this.Leave(i);
				}
			}
			if (this.seats.Count(s => s != null && s.stack > 0) < 2 || !this.TournamentReady())
			{
				return;
			}
			this.handInProgress = true;
			this.deck.Clear();
			for (int rank = 2; rank <= 14; rank++)
			{
				for (int suit = 0; suit < 4; suit++)
				{
					this.deck.Insert(this.random.Next(this.deck.Count + 1), rank * 4 + suit);
				}
			}
			this.board.Clear();
			this.pot = 0;
			this.dealer = this.Next(this.dealer, s => s.stack > 0);
			this.Broadcast("turnChanged", this.dealer, ++this.handNumber);
			List<object> dealt = new List<object>();
			for (int i = 0; i < this.seats.Length; i++)
			{
				Seat seat = this.seats[i];
				if (seat != null)
				{
					seat.inHand = seat.stack > 0;
					seat.bet = 0;
					seat.handStartStack = seat.stack;
					seat.holes = seat.inHand ? new[] { this.Draw(), this.Draw() } : null;
					if (seat.inHand)
					{
						dealt.Add(i);
					}
				}
			}
			bool headsUp = dealt.Count == 2;
			int smallBlind = headsUp ? this.dealer : this.Next(this.dealer, s => s.inHand);
			int bigBlind = this.Next(smallBlind, s => s.inHand);
			// Every user in the room hears who is dealt in; one not dealt in (not seated: seat -1) gets no cards (0s).
			foreach (ClientConnection user in this.Users())
			{
				int i = Array.FindIndex(this.seats, s => s != null && s.client == user);
				Seat seat = i >= 0 ? this.seats[i] : null;
				List<object> fields = new List<object> { i };
				fields.AddRange(seat != null && seat.inHand ? new object[] { seat.holes[0] / 4, seat.holes[0] % 4, seat.holes[1] / 4, seat.holes[1] % 4 } : new object[] { 0, 0, 0, 0 });
				fields.Add(smallBlind);
				fields.AddRange(dealt);
				this.Send(user, "dealHoles", fields.ToArray());
			}
			this.PostBlind(smallBlind, this.room.smallBlind);
			this.PostBlind(bigBlind, this.room.bigBlind);
			this.currentBet = this.room.bigBlind;
			this.lastRaise = this.room.bigBlind;
			// The first turn goes to the next player after the big blind with chips behind (one all in on its blind has none).
			this.turn = bigBlind;
			this.Advance();
		}

		private int Draw()
		{
			int card = this.deck[this.deck.Count - 1];
			this.deck.RemoveAt(this.deck.Count - 1);
			return card;
		}

		private void PostBlind(int seatNumber, long amount)
		{
			Seat seat = this.seats[seatNumber];
			amount = Math.Min(amount, seat.stack);
			seat.stack -= amount;
			seat.bet = amount;
			this.Broadcast("postBlind", seatNumber, amount, seat.stack);
		}

		private void MarkTurn(int seatNumber)
		{
			this.turn = seatNumber;
			Seat seat = this.seats[seatNumber];
			if (seat.client != null)
			{
				long toCall = Math.Min(this.currentBet - seat.bet, seat.stack);
				this.Send(seat.client, "callOption", toCall);
				this.Send(seat.client, "raiseOption", toCall, Math.Min(this.currentBet + this.lastRaise, seat.bet + seat.stack), seat.bet + seat.stack);
			}
			this.Broadcast("markTurn", seatNumber, 0, this.server.turnTimeoutSeconds);
			if (seat.client == null || this.DealtOut(seat))
			{
				this.Act(seatNumber, seat.client == null || this.currentBet == seat.bet ? "c" : "f", 0);
				return;
			}
			if (this.turnTimer != null)
			{
				this.turnTimer.Dispose();
			}
			int hand = this.handNumber;
			this.turnTimer = new Timer(delegate
			{
				lock (this)
				{
					if (this.handInProgress && this.handNumber == hand && this.turn == seatNumber && this.seats[seatNumber] == seat)
					{
						seat.missedTurns++;
						this.SendTimeoutWarning(seat);
						this.Act(seatNumber, this.currentBet == seat.bet ? "c" : "f", 0);
					}
				}
			}, null, this.server.turnTimeoutSeconds * 1000, Timeout.Infinite);
		}

		/// <summary>
		/// Tells a seated user how many turns in a row it let time out (0: the warning is over).
		/// </summary>
		private void SendTimeoutWarning(Seat seat)
		{
			this.Send(seat.client, "timeoutWarning", "{\"missedTurns\":" + seat.missedTurns + ",\"maxMissedTurns\":" + MaxMissedTurns + "}");
		}

		private void Act(ClientConnection client, string action, long chips)
		{
			if (this.handInProgress && this.turn >= 0 && this.seats[this.turn].client == client)
			{
				if (this.seats[this.turn].missedTurns > 0)
				{
					this.seats[this.turn].missedTurns = 0;
					this.SendTimeoutWarning(this.seats[this.turn]);
				}
				this.Act(this.turn, action, chips);
			}
		}

		private void Act(int seatNumber, string action, long chips)
		{
			Seat seat = this.seats[seatNumber];
			seat.acted = true;
			if (action == "f")
			{
				this.Fold(seatNumber);
				return;
			}
			if (action == "r")
			{
				long bet = Math.Min(Math.Max(chips, this.currentBet + this.lastRaise), seat.bet + seat.stack);
				seat.stack -= bet - seat.bet;
				seat.bet = bet;
				this.lastRaise = Math.Max(this.lastRaise, bet - this.currentBet);
				this.currentBet = Math.Max(this.currentBet, bet);
				foreach (Seat other in this.seats)
				{
					if (other != null && other != seat)
					{
						other.acted = false;
					}
				}
				this.Broadcast("raise", seatNumber, bet, seat.stack);
			}
			else
			{
				long put = Math.Min(this.currentBet - seat.bet, seat.stack);
				seat.stack -= put;
				seat.bet += put;
				this.Broadcast("call", seatNumber, put, seat.stack);
			}
			this.Advance();
		}

		private void Fold(int seatNumber)
		{
			this.seats[seatNumber].inHand = false;
			this.Broadcast("fold", seatNumber);
			if (this.seats.Count(s => s != null && s.inHand) == 1)
			{
				this.CollectBets();
				int winner = Array.FindIndex(this.seats, s => s != null && s.inHand);
				this.seats[winner].stack += this.pot;
				this.Broadcast("defaultWinner", winner, this.seats[winner].stack, 0);
				this.EndHand();
				return;
			}
			if (seatNumber == this.turn)
			{
				this.Advance();
			}
		}

		private void Advance()
		{
			int next = this.Next(this.turn, s => s.inHand && s.stack > 0 && (!s.acted || s.bet < this.currentBet));
			if (next >= 0)
			{
				this.MarkTurn(next);
				return;
			}
			this.CollectBets();
			if (this.board.Count == 0)
			{
				this.board.AddRange(new[] { this.Draw(), this.Draw(), this.Draw() });
				this.Broadcast("flop", this.board.SelectMany(c => new object[] { c / 4, c % 4 }).ToArray());
			}
			else if (this.board.Count < 5)
			{
				this.board.Add(this.Draw());
				this.Broadcast(this.board.Count == 4 ? "street" : "river", this.board[this.board.Count - 1] / 4, this.board[this.board.Count - 1] % 4);
			}
			else
			{
				this.Showdown();
				return;
			}
			this.currentBet = 0;
			this.lastRaise = this.room.bigBlind;
			int first = this.Next(this.dealer, s => s.inHand && s.stack > 0);
			if (first < 0 || this.seats.Count(s => s != null && s.inHand && s.stack > 0) < 2)
			{
				this.turn = this.dealer;
				this.Advance();
				return;
			}
			this.MarkTurn(first);
		}

		private void CollectBets()
		{
			foreach (Seat seat in this.seats)
			{
				if (seat != null)
				{
					this.pot += seat.bet;
					seat.bet = 0;
					seat.acted = false;
				}
			}
			this.Broadcast("makePot", 1, this.pot, this.pot);
		}

		private void Showdown()
		{
			Dictionary<int, long[]> scores = new Dictionary<int, long[]>();
			for (int i = 0; i < this.seats.Length; i++)
			{
				if (this.seats[i] != null && this.seats[i].inHand)
				{
					scores[i] = BestHand(this.seats[i].holes.Concat(this.board).ToList());
				}
			}
			long best = scores.Values.Max(s => s[0]);
			List<int> winners = scores.Keys.Where(seat => scores[seat][0] == best).ToList();
			List<object> fields = new List<object> { winners.Count };
			long share = this.pot / winners.Count;
			for (int w = 0; w < winners.Count; w++)
			{
				Seat seat = this.seats[winners[w]];
				long won = share + (w == 0 ? this.pot % winners.Count : 0);
				seat.stack += won;
				long[] score = scores[winners[w]];
				fields.AddRange(new object[] { winners[w], seat.stack, seat.holes[0] / 4, seat.holes[0] % 4, seat.holes[1] / 4, seat.holes[1] % 4, HandNames[score[0] / CategoryWeight], won });
				for (int c = 1; c <= 5; c++)
				{
					fields.Add(score[c] / 4);
					fields.Add(score[c] % 4);
				}
			}
			this.Broadcast("winners", fields.ToArray());
			this.EndHand();
		}

		private void EndHand()
		{
			this.StandInTipsTheDealer();
			this.EarnExperience();
			List<object> chips = new List<object>();
			for (int i = 0; i < this.seats.Length; i++)
			{
				if (this.seats[i] != null)
				{
					chips.AddRange(new object[] { i, this.seats[i].stack, 0 });
					if (this.seats[i].client != null && !this.Users().Contains(this.seats[i].client))
					{
						this.seats[i].protectedDelta = this.seats[i].stack - this.seats[i].handStartStack;
					}
				}
			}
			this.Broadcast("updateChips", chips.ToArray());
			this.Broadcast("clear");
			this.handInProgress = false;
			this.turn = -1;
			if (!this.TournamentHandOver())
			{
				this.ScheduleNextHand();
			}
		}

		/// <summary>Deals the next hand after a pause, if someone is in the room then.</summary>
		private void ScheduleNextHand()
		{
			if (this.nextHand != null)
			{
				this.nextHand.Dispose();
			}
			this.nextHand = new Timer(delegate
			{
				lock (this)
				{
					if (!this.handInProgress && this.Users().Length > 0)
					{
						this.StartHand();
					}
				}
			}, null, NextHandDelayMilliseconds, Timeout.Infinite);
		}

		/// <summary>
		/// The best five of the cards: [0] the score (category first, then the ranks that break ties), [1..5] the cards.
		/// </summary>
		private static long[] BestHand(List<int> cards)
		{
			long[] best = null;
			for (int a = 0; a < cards.Count; a++)
			for (int b = a + 1; b < cards.Count; b++)
			{
				List<int> five = cards.Where((c, i) => i != a && i != b).ToList();
				long score = Score(five);
				if (best == null || score > best[0])
				{
					best = new long[] { score }.Concat(five.Select(c => (long)c)).ToArray();
				}
			}
			return best;
		}

		private static long Score(List<int> five)
		{
			List<int> ranks = five.Select(c => c / 4).OrderByDescending(r => r).ToList();
			bool flush = five.All(c => c % 4 == five[0] % 4);
			List<int> distinct = ranks.Distinct().ToList();
			int straightHigh = distinct.Count == 5 && ranks[0] - ranks[4] == 4 ? ranks[0] : distinct.Count == 5 && ranks[0] == 14 && ranks[1] == 5 ? 5 : 0;
			List<int> byCount = distinct.OrderByDescending(r => ranks.Count(x => x == r)).ThenByDescending(r => r).ToList();
			int[] counts = byCount.Select(r => ranks.Count(x => x == r)).ToArray();
			int category = straightHigh > 0 && flush ? (straightHigh == 14 ? 9 : 8)
				: counts[0] == 4 ? 7 : counts[0] == 3 && counts[1] == 2 ? 6 : flush ? 5 : straightHigh > 0 ? 4
				: counts[0] == 3 ? 3 : counts[0] == 2 && counts[1] == 2 ? 2 : counts[0] == 2 ? 1 : 0;
			long score = category;
			foreach (int rank in straightHigh > 0 ? new List<int> { straightHigh } : byCount)
			{
				score = score * 15 + rank;
			}
			for (int i = straightHigh > 0 ? 1 : byCount.Count; i < 5; i++)
			{
				score *= 15;
			}
			return score;
		}
	}
}
