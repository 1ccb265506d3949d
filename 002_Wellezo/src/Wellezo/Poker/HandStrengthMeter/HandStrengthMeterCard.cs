using Wellezo.Casino.Platform;

namespace Wellezo.Poker.HandStrengthMeter
{
    public class HandStrengthMeterCard : Card
    {
        private bool usedInBestHand;

        public HandStrengthMeterCard(Card card)
            : base((int)card.sVal, (int)card.nVal)
        {
        }

        public HandStrengthMeterCard(Card.Suit s, Card.Rank r)
            : base((int)s, (int)r)
        {
        }

        public HandStrengthMeterCard(Card.Suit s, Card.Rank r, bool usedInBestHand)
            : base((int)s, (int)r)
        {
        }

        public void ClearIsUsedInBestHandFlag()
        {
        }

        public void SetIsUsedInBestHandFlag(bool b)
        {
        }
    }
}
