// Stand-in for the game server: a Sit-n-Go table ("Tournament" room) or a shootout round's table ("Shootout" room,
// Shootout.cs, which learns each place; not a game server). Each player, the stand-in
// one too, starts with the server's tournamentStack whatever it buys in with; the user's balance pays the table's fee,
// and gets the prize. No hand is dealt until every seat is
// taken; then initTourney ('play') starts it. After each hand a player without chips is out: it gets
// tover (players left, itself counted, which is its place; chips won or "nothing."; experience) with the prize of its
// place, and its seat is freed; players out in the same hand take their own places, the smaller stack at the hand's
// start the lower place; the last player left wins first place and the tournament is over. A player whose connection
// has ended keeps its seat and is dealt in, its turns checked or folded at once, until its chips are gone.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
	public partial class TableRoom
	{
		public const string TournamentGameType = "Tournament";
		private const string NoChipsWon = "nothing.";

		private bool isTournament
		{
			get { return this.room.gameType == TournamentGameType || this.room.gameType == GameServer.ShootoutGameType; }
		}

		private long TournamentStack(long buyIn)
		{
			return this.isTournament ? this.server.tournamentStack : buyIn;
		}

		/// <summary>
		/// Takes what the user pays to sit from its balance and answers the stack it sits with: a tournament's fee for its
		/// tournament stack, else the buy-in, at most the balance.
		/// </summary>
		private long TakeBuyIn(string zid, long buyIn)
		{
			long stack = this.TournamentStack(Math.Min(buyIn, this.server.Chips(zid)));
			this.server.Write("table " + this.room.id + ": " + zid + " sits with " + stack + ", chips " + this.server.AddChips(zid, this.isTournament ? -this.room.fee : -stack));
			return stack;
		}

		/// <summary>A player leaves its seat: the stack it leaves a table with (not a tournament's chips) goes back to its balance.</summary>
		private void Leave(int seatNumber)
		{
			if (!this.isTournament && this.seats[seatNumber].client != null)
			{
				this.server.Write("table " + this.room.id + ": " + this.seats[seatNumber].zid + " leaves with " + this.seats[seatNumber].stack + ", chips "
					+ this.server.AddChips(this.seats[seatNumber].zid, this.seats[seatNumber].stack));
			}
			this.seats[seatNumber] = null;
			this.Broadcast("userLost", seatNumber);
		}

		/// <summary>A tournament starts once all its seats are taken; a table that is not one starts at once.</summary>
		private bool TournamentReady()
		{
			if (!this.isTournament || this.room.started)
			{
				return true;
			}
			if (this.seats.Any(s => s == null))
			{
				return false;
			}
			this.room.started = true;
			this.Broadcast("initTourney", "play");
			return true;
		}

		/// <summary>A tournament player whose connection has ended: its turns are played at once.</summary>
		private bool DealtOut(Seat seat)
		{
			return this.isTournament && seat.client != null && !this.Users().Contains(seat.client);
		}

		/// <summary>Sends out the players without chips with their places' prizes; true when the tournament is over.</summary>
		private bool TournamentHandOver()
		{
			if (!this.isTournament)
			{
				return false;
			}
			int left = this.seats.Count(s => s != null && s.stack > 0);
			List<int> finished = Enumerable.Range(0, this.seats.Length).Where(i => this.seats[i] != null && (this.seats[i].stack == 0 || left == 1))
				.OrderByDescending(i => this.seats[i].stack).ThenByDescending(i => this.seats[i].handStartStack).ToList();
			for (int n = 0; n < finished.Count; n++)
			{
				int i = finished[n];
				int place = (left == 1 ? 1 : left + 1) + n;
				long prize = place <= this.server.tournamentPayoutPercents.Length ? this.room.fee * this.room.maxUsers * this.server.tournamentPayoutPercents[place - 1] / 100 : 0;
				if (this.seats[i].client != null)
				{
					this.Send(this.seats[i].client, "tover", place, prize > 0 ? prize.ToString() : NoChipsWon, 0);
					this.server.AddChips(this.seats[i].zid, prize);
				}
				if (this.room.round > 0)
				{
					this.server.ShootoutPlaced(this.seats[i].zid, this.room.round, place);
				}
				this.server.Write("tournament " + this.room.id + ": " + this.seats[i].zid + " finished " + place + ", won " + prize
					+ (this.seats[i].client != null ? ", chips " + this.server.Chips(this.seats[i].zid) : string.Empty));
				this.seats[i] = null;
				this.Broadcast("userLost", i);
			}
			return left <= 1;
		}
	}
}
