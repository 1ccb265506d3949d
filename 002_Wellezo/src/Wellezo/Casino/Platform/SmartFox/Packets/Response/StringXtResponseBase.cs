using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public abstract class StringXtResponseBase : StringResponseBase
    {
        public override string action
        {
            set
            {
            }
        }
    }
}
