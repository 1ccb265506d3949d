/*
 * Reads the overBet string response: the seat number from element 4, then two longs, tableStack
 * from 5 and totalChips from 6.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class OverBet : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "overBet";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public int seatNumber;

        [SPath(5)]
        public long tableStack;

        [SPath(6)]
        public long totalChips;
    }
}
