/*
 * Finds the best five-card poker hand among hole and community cards for the hand strength meter.
 * The cards are sorted highest first and read three ways: the largest suit, groups of equal rank
 * ordered by size, and the highest straight. Hand types are tried from straight flush down to high
 * card, and the first that fits wins. Every card's used flag is cleared, the cards of the winning
 * hand are flagged, and they are returned with the type.
 */
using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using UnityEngine;
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.HandStrengthMeter
{
    public class BestHandCalculator : Singleton<BestHandCalculator>
    {
        private const int HandSize = 5;

        /// <summary>
        /// Values rise with hand strength and are spaced so that TopPair fits between Pair and
        /// TwoPair; Hand.Strength divides by RoyalFlush's 18, so changing a value moves the meter.
        /// </summary>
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

        /// <summary>
        /// The best hand the hole cards make with the community cards; the cards in it are flagged as used.
        /// A pair of the highest community card's rank is a top pair.
        /// </summary>
        public BestHandResult CalculateBestHand(List<HandStrengthMeterCard> holeCards, List<HandStrengthMeterCard> communityCards)
        {
            // The list is new, but the cards in it are the caller's objects, so the used flags set
            // below show on the caller's cards.
            List<HandStrengthMeterCard> cards = new List<HandStrengthMeterCard>(holeCards);
            cards.AddRange(communityCards);
            Hand.ClearFlagsForCards(cards);
            // With no cards at all, the type is Unknown and the empty list is returned.
            if (cards.Count == 0)
            {
                return new BestHandResult(cards, BestHandType.Unknown);
            }
            this.SortCardsByHighestRankFirst(cards);

            List<HandStrengthMeterCard> best;
            BestHandType type;
            List<HandStrengthMeterCard> flush = this.LargestSuit(cards);
            // A straight flush is looked for only within a suit of five or more cards, using that
            // suit's own sorted cards.
            List<HandStrengthMeterCard> straightFlush = flush.Count >= HandSize ? this.Straight(flush) : null;
            List<List<HandStrengthMeterCard>> groups = this.GroupsByRank(cards);
            List<HandStrengthMeterCard> straight = this.Straight(cards);
            if (straightFlush != null)
            {
                best = straightFlush;
                // A straight flush led by an ace is royal; the run from five down to a low ace
                // starts with the five, so it stays a plain straight flush.
                type = straightFlush[0].rank == Card.Rank.Ace ? BestHandType.RoyalFlush : BestHandType.StraightFlush;
            }
            else if (groups[0].Count == 4)
            {
                best = this.WithKickers(groups[0], cards);
                type = BestHandType.FourOfAKind;
            }
            else if (groups[0].Count == 3 && groups.Count > 1 && groups[1].Count >= 2)
            {
                // groups[1] may be a second three of a kind, whose top two cards then complete the
                // full house; three kings and three fives give KKK55.
                best = new List<HandStrengthMeterCard>(groups[0]);
                best.AddRange(groups[1].GetRange(0, 2));
                type = BestHandType.FullHouse;
            }
            else if (flush.Count >= HandSize)
            {
                // The largest suit is sorted highest first, so its first five cards make the best
                // flush.
                best = flush.GetRange(0, HandSize);
                type = BestHandType.Flush;
            }
            else if (straight != null)
            {
                best = straight;
                type = BestHandType.Straight;
            }
            else if (groups[0].Count == 3)
            {
                best = this.WithKickers(groups[0], cards);
                type = BestHandType.ThreeOfAKind;
            }
            else if (groups[0].Count == 2 && groups.Count > 1 && groups[1].Count == 2)
            {
                // With three pairs, the two highest are taken, and the kicker is the best
                // remaining card, which may come from the third pair.
                List<HandStrengthMeterCard> pairs = new List<HandStrengthMeterCard>(groups[0]);
                pairs.AddRange(groups[1]);
                best = this.WithKickers(pairs, cards);
                type = BestHandType.TwoPair;
            }
            else if (groups[0].Count == 2)
            {
                best = this.WithKickers(groups[0], cards);
                // Top pair needs at least one community card and no community card above the
                // pair's rank, so pocket kings on Q-7-2 count as top pair; before the flop every
                // pair is a plain Pair.
                type = communityCards.Count > 0 && communityCards.TrueForAll(card => card.rank <= groups[0][0].rank) ? BestHandType.TopPair : BestHandType.Pair;
            }
            else
            {
                // Fewer than five cards give a shorter high-card hand; two hole cards before the
                // flop give both.
                best = cards.GetRange(0, System.Math.Min(HandSize, cards.Count));
                type = BestHandType.HighCard;
            }

            foreach (HandStrengthMeterCard card in best)
            {
                card.SetIsUsedInBestHandFlag(true);
            }
            return new BestHandResult(best, type);
        }

        private void SortCardsByHighestRankFirst(List<HandStrengthMeterCard> cards)
        {
            // Sorted by GetRank in descending order; List.Sort is not stable, so cards of equal
            // rank keep no defined order among themselves.
            cards.Sort((first, second) => second.GetRank().CompareTo(first.GetRank()));
        }

        private List<HandStrengthMeterCard> LargestSuit(List<HandStrengthMeterCard> sortedCards)
        {
            List<HandStrengthMeterCard> largest = new List<HandStrengthMeterCard>();
            // Suits are checked in this fixed order, and a later suit replaces the current one
            // only with strictly more cards; FindAll keeps the sorted order.
            foreach (Card.Suit suit in new Card.Suit[] { Card.Suit.Diamonds, Card.Suit.Hearts, Card.Suit.Spades, Card.Suit.Clubs })
            {
                List<HandStrengthMeterCard> ofSuit = sortedCards.FindAll(card => card.suit == suit);
                if (ofSuit.Count > largest.Count)
                {
                    largest = ofSuit;
                }
            }
            return largest;
        }

        /// <summary>
        /// Cards of one rank together, the largest group first and the higher rank first among equals.
        /// </summary>
        private List<List<HandStrengthMeterCard>> GroupsByRank(List<HandStrengthMeterCard> sortedCards)
        {
            List<List<HandStrengthMeterCard>> groups = new List<List<HandStrengthMeterCard>>();
            foreach (HandStrengthMeterCard card in sortedCards)
            {
                // The input is sorted, so equal ranks sit next to each other and each group grows
                // at the end of the list.
                if (groups.Count > 0 && groups[groups.Count - 1][0].rank == card.rank)
                {
                    groups[groups.Count - 1].Add(card);
                }
                else
                {
                    groups.Add(new List<HandStrengthMeterCard> { card });
                }
            }
            // A stable sort keeps the higher rank first among groups of the same size.
            List<List<HandStrengthMeterCard>> sorted = new List<List<HandStrengthMeterCard>>();
            for (int size = 4; size > 0; size--)
            {
                sorted.AddRange(groups.FindAll(group => group.Count == size));
            }
            return sorted;
        }

        /// <summary>
        /// The highest five cards in a row among the sorted cards, an ace also counting low; null without one.
        /// </summary>
        private List<HandStrengthMeterCard> Straight(List<HandStrengthMeterCard> sortedCards)
        {
            List<HandStrengthMeterCard> run = new List<HandStrengthMeterCard>();
            int last = 0;
            // Aces are appended again at the end and read there as LowAce, letting a run that
            // reaches the two continue onto an ace.
            List<HandStrengthMeterCard> withLowAces = new List<HandStrengthMeterCard>(sortedCards);
            withLowAces.AddRange(sortedCards.FindAll(card => card.rank == Card.Rank.Ace));
            for (int i = 0; i < withLowAces.Count; i++)
            {
                int rank = i < sortedCards.Count ? withLowAces[i].GetRank() : (int)Card.Rank.LowAce;
                // A card of the same rank as the last one is skipped, so pairs do not break a run:
                // 9,8,8,7,6,5 still gives 9-8-7-6-5.
                if (run.Count > 0 && last == rank)
                {
                    continue;
                }
                // A gap restarts the run from the current card.
                if (run.Count > 0 && last - 1 != rank)
                {
                    run.Clear();
                }
                run.Add(withLowAces[i]);
                last = rank;
                // Cards run from high to low, so the first five in a row is the highest straight;
                // Q,J,T,9,8,7 returns Q down to 8.
                if (run.Count == HandSize)
                {
                    return run;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills the made cards up to five with the highest other cards in sorted order; made cards
        /// are not added twice, and a made set of five or more is returned as it is.
        /// </summary>
        private List<HandStrengthMeterCard> WithKickers(List<HandStrengthMeterCard> made, List<HandStrengthMeterCard> sortedCards)
        {
            List<HandStrengthMeterCard> hand = new List<HandStrengthMeterCard>(made);
            foreach (HandStrengthMeterCard card in sortedCards)
            {
                if (hand.Count >= HandSize)
                {
                    break;
                }
                if (!hand.Contains(card))
                {
                    hand.Add(card);
                }
            }
            return hand;
        }
    }
}
