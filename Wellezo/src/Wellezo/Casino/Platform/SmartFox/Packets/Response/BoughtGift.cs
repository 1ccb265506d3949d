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

        /// <summary>The seat of the player who bought the gift, the seat it was bought for, and the gift.</summary>
        public int fromSit
        {
            get { return this.data.GetInt("fromSit"); }
        }

        public int toSit
        {
            get { return this.data.GetInt("toSit"); }
        }

        public int giftId
        {
            get { return this.data.GetInt("giftId"); }
        }
    }
}
