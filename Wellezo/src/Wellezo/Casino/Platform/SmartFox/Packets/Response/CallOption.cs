/*
 * Reads the callOption string response, whose chipsToCall field is the long at element 4 of the
 * split message.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CallOption : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "callOption";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public long chipsToCall;
    }
}
