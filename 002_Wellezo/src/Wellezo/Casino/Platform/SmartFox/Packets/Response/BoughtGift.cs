using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class BoughtGift : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "boughtGift2";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        private SmartFoxDataObject data;
    }
}
