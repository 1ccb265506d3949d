/*
 * Reads the markTurn string response: the seat from element 4, then two ints, the time elapsed for
 * the decision from 5 and the turn timeout from 6.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class MarkTurn : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "markTurn";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public int seatNumber;

        [SPath(5)]
        public int timeElapsedForDecision;

        [SPath(6)]
        public int turnTimeOut;
    }
}
