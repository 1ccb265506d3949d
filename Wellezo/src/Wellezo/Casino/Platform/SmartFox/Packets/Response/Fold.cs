/*
 * Reads the fold string response, whose seatNumber field is the int at element 4.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class Fold : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "fold";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public int seatNumber;
    }
}
