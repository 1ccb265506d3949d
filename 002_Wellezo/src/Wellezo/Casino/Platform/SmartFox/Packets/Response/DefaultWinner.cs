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
    }
}
