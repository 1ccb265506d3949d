/*
 * Waits for the hole-card deal that starts a hand and announces who is dealt in and the small
 * blind's seat. It then reveals the user's hole cards and hands over to PreFlopState.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.Unity.Playmaker;
using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Table.State
{
	public class HandSetupState : TableState
	{
		public new const string Name = "HandSetupState";

		private const string DealerChatPostBigBlindKey = "dealerchatV2.postedbigblind";

		private const string DealerChatPostSmallBlindKey = "dealerchatV2.postedsmallblind";

		private new const string DealerChatPostBlindKey = "dealerchatV2.postedblinds";

		public HandSetupState(TableStateMachine machine) : base(machine)
		{
			this.AddSupportedCommand(Response.DealHoleCards.Command, this.OnDealHoleCards);
		}

		/// <summary>
		/// The new hand: who is dealt in, the user's hole cards; the blinds and the betting follow before the flop.
		/// </summary>
		private bool OnDealHoleCards(string command, ISmartFoxPacket packet)
		{
			Response.DealHoleCards deal = (Response.DealHoleCards)packet;
			this.NotifyNewHandDealt(deal.seatsDealt, deal.smallBlindSeatNumber);
			// Hole cards are notified only when the packet's own seat is among the seats dealt, so
			// a seat left out of the hand shows no cards. holeCards[0] and holeCards[1] are the
			// two cards.
			if(deal.seatsDealt.Contains(deal.seatNumber))
			{
				this.NotifyHoleCardsDealt(deal.holeCards[0], deal.holeCards[1]);
			}
			this.MoveTo(new PreFlopState(this.tableMachine));
			return true;
		}
	}
}
