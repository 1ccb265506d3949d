/*
 * Reads the defaultWinner string response: the seat from element 4, the winner's table stack from
 * 5, and from element 6 onward the set of pot numbers won.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class DefaultWinner : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "defaultWinner";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public int seat;

        [SPath(5)]
        public long winnerTableStack;

        public HashSet<int> potsWon;

        private const int PotsWonStartingIndex = 6;

        protected internal override void ParseData(string[] data)
        {
            this.potsWon = new HashSet<int>();
            // Reading stops at the end of the array or the first empty element; a repeated pot
            // number is stored once, because potsWon is a HashSet.
            for (int i = PotsWonStartingIndex; i < data.Length && data[i].Length > 0; i++)
            {
                this.potsWon.Add(int.Parse(data[i]));
            }
        }
    }
}
