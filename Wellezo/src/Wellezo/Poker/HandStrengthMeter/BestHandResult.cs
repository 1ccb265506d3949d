/*
 * Pairs the cards of a best hand with its type as read-only fields; the list itself is kept as
 * passed, so changes made to it through CardsInBestHand or by the caller show in both.
 */
using System.Collections.Generic;

namespace Wellezo.Poker.HandStrengthMeter
{
    public class BestHandResult
    {
        public readonly List<HandStrengthMeterCard> CardsInBestHand;
        public readonly BestHandCalculator.BestHandType CurrentBestHandType;

        public BestHandResult(List<HandStrengthMeterCard> cards, BestHandCalculator.BestHandType bestHandType)
        {
            this.CardsInBestHand = cards;
            this.CurrentBestHandType = bestHandType;
        }
    }
}
