using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.Profiling;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class StringXtResponse : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
       
    }
}
