/*
 * Wraps a computed best hand for the hand strength meter. Create runs BestHandCalculator over the
 * hole and community cards and keeps the cards and type it finds, together with the counts of
 * players dealt in and still in the hand; Strength turns the type into a number from 0 to 1.
 */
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

        /// <summary>
        /// Private, so a Hand comes only from Create, with a type already computed.
        /// </summary>
        private Hand(List<HandStrengthMeterCard> cards, int playersDealtInThisHand, int playersStillInHand)
        {
            this.cards = cards;
            this.playersDealtInThisHand = playersDealtInThisHand;
            this.playersStillInHand = playersStillInHand;
        }

        public static readonly string Channel;

        /// <summary>
        /// The best hand that the hole cards make with the community cards dealt so far.
        /// </summary>
        public static Hand Create(List<HandStrengthMeterCard> holeCards, List<HandStrengthMeterCard> communityCards, int playersDealtInThisHand, int playersStillInHand)
        {
            BestHandResult result = BestHandCalculator.Instance.CalculateBestHand(holeCards, communityCards);
            Hand hand = new Hand(result.CardsInBestHand, playersDealtInThisHand, playersStillInHand);
            hand.bestHandType = result.CurrentBestHandType;
            return hand;
        }

        public BestHandCalculator.BestHandType BestHandType
        {
            get { return this.bestHandType; }
        }

        public List<HandStrengthMeterCard> CardsInBestHand
        {
            get { return this.cards; }
        }

        /// <summary>
        /// The strength from 0 to 1: the best hand's place on the hand types' scale, where a royal flush is 1.
        /// </summary>
        public float Strength
        {
            // TwoPair gives 4/18 ≈ 0.22, FullHouse 12/18 ≈ 0.67 and HighCard 0; Unknown also gives
            // 0 rather than its negative value over 18.
            get { return this.bestHandType == BestHandCalculator.BestHandType.Unknown ? 0f : (float)this.bestHandType / (float)BestHandCalculator.BestHandType.RoyalFlush; }
        }

        /// <summary>
        /// The calculator runs this before each evaluation, so flags from an earlier hand do not
        /// linger on reused cards.
        /// </summary>
        public static void ClearFlagsForCards(List<HandStrengthMeterCard> cards)
        {
            foreach (HandStrengthMeterCard card in cards)
            {
                card.ClearIsUsedInBestHandFlag();
            }
        }
    }
}
