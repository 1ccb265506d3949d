// Stand-in for the game server: a seated player's tip to the dealer comes out of its stack and the table is told
// (%xt%dealerTipped%room%{"seatNumber","amount","fromChips"}%). With --stand-in-tips the stand-in's own player, as
// players at a table do, tips the dealer a big blind from each hand it won (not at a tournament's table) (not a game
// server).
using System.Globalization;
using System.Linq;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		/// <summary>Whether the stand-in's player tips the dealer from the hands it wins (--stand-in-tips).</summary>
		public bool standInTips;
	}

	public partial class TableRoom
	{
		/// <summary>
		/// The tipper's stack pays the tip; a tip above the stack, or from no seat, is refused.
		/// </summary>
		private void TipTheDealer(ClientConnection client, long amount)
		{
			Seat seat = this.seats.FirstOrDefault(s => s != null && s.client == client);
			if (seat == null || amount <= 0 || amount > seat.stack)
			{
				this.Send(client, "tipTooExpensive");
				return;
			}
			this.TipTheDealer(seat, amount);
		}

		private void TipTheDealer(Seat seat, long amount)
		{
			seat.stack -= amount;
			this.server.Write("table " + this.room.id + ": " + seat.zid + " tips the dealer " + amount + ", stack " + seat.stack);
			this.Broadcast("dealerTipped", string.Format(CultureInfo.InvariantCulture, "{{\"seatNumber\":{0},\"amount\":{1},\"fromChips\":{2}}}", System.Array.IndexOf(this.seats, seat), amount, seat.stack));
		}

		/// <summary>
		/// At the end of a hand the stand-in's player, when it won the hand, tips the dealer a big blind (--stand-in-tips).
		/// </summary>
		private void StandInTipsTheDealer()
		{
			Seat standIn = this.seats.FirstOrDefault(s => s != null && s.client == null);
			if (this.server.standInTips && !this.isTournament && standIn != null && standIn.stack > standIn.handStartStack)
			{
				this.TipTheDealer(standIn, System.Math.Min(this.room.bigBlind, standIn.stack));
			}
		}
	}
}
