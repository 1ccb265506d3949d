/*
 * Packet type for the xpEarned string command, whose element 4 is parsed into a private
 * SmartFoxDataObject field.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class ExperienceEarned : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "xpEarned";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        private SmartFoxDataObject data;
    }
}
