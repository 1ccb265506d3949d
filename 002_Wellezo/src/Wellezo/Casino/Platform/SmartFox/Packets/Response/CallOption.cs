using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CallOption : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "callOption";

        [SPath(4)]
        public long chipsToCall;
    }
}
