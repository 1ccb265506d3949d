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
		public int someNumber;
		public long someNumber2;

		public List<Winner> winners
        {
            private set;
            get;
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
				this.PopulateSPathAttributeData(dataObj, startingIndex, attributeCache );
			}

			private const int HoleCard1ValueIndex = 2;
			private const int HoleCard1SuitIndex = 3;
			private const int HoleCard2ValueIndex = 4;
			private const int HoleCard2SuitIndex = 5;
			private const int HandDescriptionIndex = 6;

			[SPath(0)]
			public int seatNumber;

			[SPath(1)]
			public long winnerTableStack;

            public List<Card> holeCards;
            public List<Card> handCards;
            public String handDescription;

			private static Dictionary<MemberInfo, Attribute> attributeCache = new Dictionary<MemberInfo, Attribute>();
		}
	}
}
