/*
 * Reads the dealHoles string response. Element 4 is the seat. Elements 5 to 8 hold two hole cards
 * as rank/suit pairs. Element 9 is the small blind seat, and elements from 10 onward list the
 * seats dealt.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class DealHoleCards : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "dealHoles";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public int seatNumber;

        public Card[] holeCards;

        [SPath(9)]
        public int smallBlindSeatNumber;

        private const int FirstCardRankIndex = 5;

        private const int FirstCardSuitIndex = 6;

        private const int SecondCardRankIndex = 7;

        private const int SecondCardSuitIndex = 8;

        private const int SeatsDealtStartingIndex = 10;

        public List<int> seatsDealt
        {
            get;
            private set;
        }

        public DealHoleCards()
        {
            // The array is sized by TableResponse.HoleCardCount, while ParseData writes indexes 0
            // and 1.
            this.holeCards = new Card[TableResponse.HoleCardCount];
        }

        protected internal override void ParseData(string[] data)
        {
            this.holeCards[0] = new Card(int.Parse(data[FirstCardRankIndex]), int.Parse(data[FirstCardSuitIndex]));
            this.holeCards[1] = new Card(int.Parse(data[SecondCardRankIndex]), int.Parse(data[SecondCardSuitIndex]));
            this.seatsDealt = new List<int>();
            // Stops at the end of the array or at the first empty element. Example: elements 10 to
            // 12 holding "1", "4" and "" give seats [1, 4].
            for (int i = SeatsDealtStartingIndex; i < data.Length && data[i].Length > 0; i++)
            {
                this.seatsDealt.Add(int.Parse(data[i]));
            }
        }
    }
}
