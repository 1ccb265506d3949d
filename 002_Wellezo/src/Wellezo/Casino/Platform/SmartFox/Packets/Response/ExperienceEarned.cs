using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class ExperienceEarned : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "xpEarned";

        [SPath(4)]
        private SmartFoxDataObject data;
    }
}
