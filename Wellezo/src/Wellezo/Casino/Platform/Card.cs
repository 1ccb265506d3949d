using System.Collections.Generic;

namespace Wellezo.Casino.Platform {
	public class Card {

		public enum Suit {
			Diamonds = 0,
			Hearts = 1,
			Spades = 2,
			Clubs = 3,
			Unknown = -1
		}
		
		public enum Rank {
			LowAce = 1,
			Two = 2,
			Three = 3,
			Four = 4,
			Five = 5,
			Six = 6,
			Seven = 7,
			Eight = 8,
			Nine = 9,
			Ten = 10,
			Jack = 11,
			Queen = 12,
			King = 13,
			Ace = 14,
			Unknown = -1,
		}

		// All of cards string symbols
		
		public const string SuitSymbolClubs = "card.symbol.suit.clubs";
		public const string SuitSymbolDiamonds = "card.symbol.suit.diamonds";
		public const string SuitSymbolHearts = "card.symbol.suit.hearts";
		public const string SuitSymbolSpades = "card.symbol.suit.spades";

		// This dictionary can be extended to store local language symbols for card ranks.
		static Dictionary<string, int> rankSymbols;

		// This dictionary can be extended to store local language symbols for card suits.
		static Dictionary<string, int> suitSymbols;

		public Card () {
			this.rank = Rank.Unknown;
			this.suit = Suit.Unknown;
		}
		
		public Card (Rank rank, Suit suit) {
			this.rank = rank;
			this.suit = suit;
		}

		public Card(int rank, int suit) {
			this.rank = (Rank)rank;
			this.suit = (Suit)suit;
		}

		public int GetRank() {
			return (int)this.rank;
		}

		// Property setters
		public Suit suit { get; private set; }
		public Rank rank { get; private set; }

		/// <summary>
		/// The dealer's card that the card's background comes from; none by default.
		/// </summary>
		public DealerCard DealerCard { get; set; }

		public bool IsHeart { get { return suit == Suit.Hearts; } }
		public bool IsDiamond { get { return suit == Suit.Diamonds; } }
		public bool IsSpade { get { return suit == Suit.Spades; } }
		public bool IsClub { get { return suit == Suit.Clubs; } }

		/// <summary>
		/// A poker deck holds no jokers.
		/// </summary>
		public bool IsJoker { get { return false; } }
		public bool IsAce { get { return rank == Rank.Ace || rank == Rank.LowAce; } }
		public bool IsKing { get { return rank == Rank.King; } }
		public bool IsQueen { get { return rank == Rank.Queen; } }
		public bool IsJack { get { return rank == Rank.Jack; } }
		public bool IsFace { get { return IsJack || IsQueen || IsKing; } }
		public bool IsTen { get { return rank == Rank.Ten; } }
		public bool IsNine { get { return rank == Rank.Nine; } }
		public bool IsEight { get { return rank == Rank.Eight; } }
		public bool IsSeven { get { return rank == Rank.Seven; } }
		public bool IsSix { get { return rank == Rank.Six; } }
		public bool IsFive { get { return rank == Rank.Five; } }
		public bool IsFour { get { return rank == Rank.Four; } }
		public bool IsThree { get { return rank == Rank.Three; } }
		public bool IsTwo { get { return rank == Rank.Two; } }
	}

	public class DealerCard
	{
		public string AnimationFileName;
	}
}
