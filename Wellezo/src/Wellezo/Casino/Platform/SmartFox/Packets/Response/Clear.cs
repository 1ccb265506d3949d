/*
 * Packet type for the clear string command; it reads only the fields its base class reads.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class Clear : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "clear";

        public override string commandKey
        {
            get { return Command; }
        }
    }
}
