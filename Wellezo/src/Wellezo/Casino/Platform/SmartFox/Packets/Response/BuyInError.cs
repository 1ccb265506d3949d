/*
 * Reads the buyinError string response; its one field, availableAmount, is parsed as a long from
 * element 4.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class BuyInError : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "buyinError";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public long availableAmount;
    }
}
