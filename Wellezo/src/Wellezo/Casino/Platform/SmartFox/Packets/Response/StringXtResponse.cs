/*
 * Generic string extension response whose commandKey is the command read from element 2, so it
 * fits any command.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class StringXtResponse : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public override string commandKey
        {
            get { return this.command; }
        }
    }
}
