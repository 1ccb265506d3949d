using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using UnityEngine;
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.HandStrengthMeter
{
    public class BestHandCalculator : Singleton<BestHandCalculator>
    {
        public enum BestHandType
        {
            Unknown = -1,
            HighCard = 0,
            Pair = 2,
            TopPair = 3,
            TwoPair = 4,
            ThreeOfAKind = 6,
            Straight = 8,
            Flush = 10,
            FullHouse = 12,
            FourOfAKind = 14,
            StraightFlush = 16,
            RoyalFlush = 18
        }

        public BestHandCalculator()
        {
        }

        private void SortCardsByHighestRankFirst(List<HandStrengthMeterCard> cards)
        {
        }
    }
}
