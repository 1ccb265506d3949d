/*
 * Reads the flop string response into three cards, each built from a rank element followed by its
 * suit element, starting at element 4.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class Flop : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "flop";

        public override string commandKey
        {
            get { return Command; }
        }

        public const int CardCount = 3;

        public Card[] cards;

        private const int Card1RankIndex = 4;

        private const int Card1SuitIndex = 5;

        private const int Card2RankIndex = 6;

        private const int Card2SuitIndex = 7;

        private const int Card3RankIndex = 8;

        private const int Card3SuitIndex = 9;

        public Flop()
        {
            this.cards = new Card[CardCount];
        }

        /// <summary>
        /// Elements 4/5, 6/7 and 8/9 give the three cards. An array shorter than 10 elements throws
        /// IndexOutOfRangeException, and a non-integer element throws FormatException from
        /// int.Parse.
        /// </summary>
        protected internal override void ParseData(string[] data)
        {
            this.cards[0] = new Card(int.Parse(data[Card1RankIndex]), int.Parse(data[Card1SuitIndex]));
            this.cards[1] = new Card(int.Parse(data[Card2RankIndex]), int.Parse(data[Card2SuitIndex]));
            this.cards[2] = new Card(int.Parse(data[Card3RankIndex]), int.Parse(data[Card3SuitIndex]));
        }
    }
}
