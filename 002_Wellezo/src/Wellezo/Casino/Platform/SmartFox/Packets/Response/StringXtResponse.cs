using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class StringXtResponse : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
       
    }
}
