/*
 * A Card that also records whether it belongs to the current best hand; BestHandCalculator clears
 * the flag on every card it is given and sets it on the cards of the best hand.
 */
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.HandStrengthMeter
{
    public class HandStrengthMeterCard : Card
    {
        private bool usedInBestHand;

        /// <summary>
        /// Copies rank and suit only, so the new card starts unflagged.
        /// </summary>
        public HandStrengthMeterCard(Card card)
            : base(card.rank, card.suit)
        {
        }

        /// <summary>
        /// Suit comes before rank here, the reverse of the base constructor's order.
        /// </summary>
        public HandStrengthMeterCard(Card.Suit s, Card.Rank r)
            : base(r, s)
        {
        }

        public HandStrengthMeterCard(Card.Suit s, Card.Rank r, bool usedInBestHand)
            : base(r, s)
        {
            this.usedInBestHand = usedInBestHand;
        }

        public bool isUsedInBestHand
        {
            get { return this.usedInBestHand; }
        }

        public void ClearIsUsedInBestHandFlag()
        {
            this.usedInBestHand = false;
        }

        public void SetIsUsedInBestHandFlag(bool b)
        {
            this.usedInBestHand = b;
        }
    }
}
