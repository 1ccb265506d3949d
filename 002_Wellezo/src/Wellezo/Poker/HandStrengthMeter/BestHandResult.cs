using System.Collections.Generic;

namespace Wellezo.Poker.HandStrengthMeter
{
    public class BestHandResult
    {
        private List<HandStrengthMeterCard> CardsInBestHand;
        private BestHandCalculator.BestHandType CurrentBestHandType;

        public BestHandResult(List<HandStrengthMeterCard> cards, BestHandCalculator.BestHandType bestHandType)
        {
        }
    }
}
