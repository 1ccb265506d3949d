using System.Collections.Generic;
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.HandStrengthMeter
{
    public class Hand
    {
        private static readonly int[,] preflopData;
        private List<HandStrengthMeterCard> cards;
        private BestHandCalculator.BestHandType bestHandType;
        private int playersDealtInThisHand;
        private int playersStillInHand;

        private Hand(List<HandStrengthMeterCard> cards, int playersDealtInThisHand, int playersStillInHand)
        {
        }

        public static readonly string Channel;

        public static void ClearFlagsForCards(List<HandStrengthMeterCard> cards)
        {
        }
    }
}
