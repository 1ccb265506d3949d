/*
 * Packet type for the autoChips string command, whose element 4 is parsed into a private
 * SmartFoxDataObject that starts as an empty object rather than null.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class AutoChips : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "autoChips";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        private SmartFoxDataObject data = new SmartFoxDataObject();
    }
}
