using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class GiftPriceCategoryInfo
    {
        public const string IdKey = "id";
        public const string FilteredKey = "filtered";
        public const string NameKey = "name";

        public int id;
        public bool isDisabledOrZeroEnabled;
        public int filtered;
        public string name;
    }

    public class GiftPriceInfo
    {
        public const string IdKey = "id";
        public const string PriceKey = "price";
        public const string GreyOutKey = "greyOut";
        public const string UnlockLevelKey = "unlock_level";

        public int giftId;
        public int price;
        public bool greyOut;
        public int unlockLevel;
    }

    [SmartFoxPacket]
    public class GiftPrices : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "giftPrices2";

        public override string commandKey
        {
            get { return Command; }
        }
        public const string CategoryIdKey = "categoryId";
        public const string GiftsKey = "gifts";
        public const string CategoriesKey = "categories";
        public const int InvalidCategoryId = -2;

        [SPath(4)]
        public SmartFoxDataObject Data = new SmartFoxDataObject();
    }

    [SmartFoxPacket]
    public class GetGiftInfo : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "giftInfo3";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public SmartFoxDataList Gifts = new SmartFoxDataList();
    }
}
