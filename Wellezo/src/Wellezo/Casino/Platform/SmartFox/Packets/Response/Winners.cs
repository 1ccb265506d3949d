/*
 * Parses the string-format "winners" response into Winner entries. Field 4 gives the winner count,
 * and ParseData cuts the message from index 5 into consecutive 18-field blocks, one per winner.
 * Each Winner reads seat, stack and amount by SPath and reads its cards and hand description by
 * fixed offsets. A second constructor builds a Winner from plain values instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class Winners : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "winners";

		public override string commandKey
		{
			get { return Command; }
		}

        [SPath(4)]
		public int numberOfWinners;
		public long someNumber2;

		public List<Winner> winners
        {
            private set;
            get;
        }

		private const int WinnersStartingIndex = 5;

		/// <summary>
		/// [4] holds the number of winners; their blocks follow one after another.
		/// </summary>
		protected internal override void ParseData(string[] data)
		{
			this.winners = new List<Winner>();
			// Depends on numberOfWinners already being filled from field 4. The loop also stops
			// once a whole block no longer fits, so a count larger than the message allows yields
			// fewer winners. For example, a count of 2 with 41 fields gives blocks at 5 and 23,
			// since 23 + 18 = 41.
			for (int i = 0, index = WinnersStartingIndex; i < this.numberOfWinners && index + Winner.BlockLength <= data.Length; i++, index += Winner.BlockLength)
			{
				this.winners.Add(new Winner(data, index));
			}
		}

		public class Winner
		{
			public class HandDescriptionLocKeys 
			{
				public const string HighCard = "handresult.High Card";
				public const string Pair = "handresult.Pair";
				public const string TwoPair = "handresult.Two Pair";
				public const string ThreeOfAKind = "handresult.Three of a Kind";
				public const string Straight = "handresult.Straight";
				public const string Flush = "handresult.Flush";
				public const string FullHouse = "handresult.Full House";
				public const string FourOfAKind = "handresult.Four of a Kind";
				public const string StraightFlush = "handresult.Straight Flush";
				public const string RoyalFlush = "handresult.Royal Flush";
				
				private static Dictionary<String, int> handValueMap = new Dictionary<String, int>();
			}

			// dataObj - List of attributes back. in this case the list of winners. i.e. ["0","w","7",.. ]
			// startingIndex - index of the component for this sub packet. the seat number. taken from start of response
			//                 before calling this subpacket. i.e. "0" in the above example.
			public Winner( String[] dataObj, int startingIndex )
			{
				// Maps seatNumber, winnerTableStack and amount from offsets 0, 1 and 7 of this
				// block.
				this.PopulateSPathAttributeData(dataObj, startingIndex, attributeCache );
				this.holeCards = new List<Card>();
				// Hole cards are all-or-nothing: an empty first value field means none are shown,
				// and otherwise both cards are parsed; int.Parse throws on non-numeric text.
				if (dataObj[startingIndex + HoleCard1ValueIndex].Length > 0)
				{
					this.holeCards.Add(new Card(int.Parse(dataObj[startingIndex + HoleCard1ValueIndex]), int.Parse(dataObj[startingIndex + HoleCard1SuitIndex])));
					this.holeCards.Add(new Card(int.Parse(dataObj[startingIndex + HoleCard2ValueIndex]), int.Parse(dataObj[startingIndex + HoleCard2SuitIndex])));
				}
				this.handDescription = dataObj[startingIndex + HandDescriptionIndex];
				this.handCards = new List<Card>();
				// Reads value/suit pairs from offset 8 until a value field is empty or the block
				// ends. Offsets 8, 10, 12, 14 and 16 give at most five cards, because at 18 the
				// pair would fall outside the block.
				for (int i = startingIndex + HandCardsIndex; i + 1 < startingIndex + BlockLength && dataObj[i].Length > 0; i += 2)
				{
					this.handCards.Add(new Card(int.Parse(dataObj[i]), int.Parse(dataObj[i + 1])));
				}
			}

			/// <summary>
			/// A winner by default: no cards shown, the pots it took.
			/// </summary>
			public Winner(int seatNumber, Card[] handCards, long winnerTableStack, HashSet<int> potsWon)
			{
				// Leaves amount at 0 and handDescription null.
				this.seatNumber = seatNumber;
				// Copies the array into a new list, whereas potsWon keeps the set object the
				// caller passed in.
				this.handCards = new List<Card>(handCards);
				this.holeCards = new List<Card>();
				this.winnerTableStack = winnerTableStack;
				this.potsWon = potsWon;
			}

			private const int HoleCard1ValueIndex = 2;
			private const int HoleCard1SuitIndex = 3;
			private const int HoleCard2ValueIndex = 4;
			private const int HoleCard2SuitIndex = 5;
			private const int HandDescriptionIndex = 6;
			private const int HandCardsIndex = 8;
			/// <summary>
			/// Number of fields per winner; ParseData steps by this value, and the hand-card loop
			/// treats it as the end of the block.
			/// </summary>
			public const int BlockLength = 18;

			[SPath(0)]
			public int seatNumber;

			[SPath(1)]
			public long winnerTableStack;

            public List<Card> holeCards;
            public List<Card> handCards;
            public String handDescription;

			[SPath(7)]
			public long amount;

			public HashSet<int> potsWon;

			/// <summary>
			/// One lookup cache shared by every Winner and passed to PopulateSPathAttributeData.
			/// </summary>
			private static Dictionary<MemberInfo, Attribute> attributeCache = new Dictionary<MemberInfo, Attribute>();
		}
	}
}
