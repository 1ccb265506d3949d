/*
 * Reads the bC string response, whose only own field, newBigBlind, is the long at element 4 of the
 * split message.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class BlindsChange : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "bC";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public long newBigBlind;
    }
}
