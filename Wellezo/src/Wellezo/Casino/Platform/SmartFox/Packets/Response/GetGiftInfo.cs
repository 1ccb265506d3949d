/*
 * Defines the string extension responses for gifts. GiftPrices reads a category id from the data
 * object at slot 4 and derives a status and a category from it. GetGiftInfo exposes the raw gift
 * list at slot 4. Two plain holder classes describe a price category and a gift price, and the Key
 * constants name data entries.
 */
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox.Packets.Definitions;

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

        public int uid;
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
        /// <summary>
        /// A categoryId equal to -2 marks a failed lookup.
        /// </summary>
        public const int InvalidCategoryId = -2;

        [SPath(4)]
        public SmartFoxDataObject Data = new SmartFoxDataObject();

        /// <summary>
        /// Ok when the prices came back for a category.
        /// </summary>
        public SmartFoxErrorCode ErrorCode
        {
            // Ok needs the key to be present and its value to differ from InvalidCategoryId. A
            // missing key gives Failed without calling GetInt.
            get { return this.Data.Children.ContainsKey(CategoryIdKey) && this.Data.GetInt(CategoryIdKey) != InvalidCategoryId ? SmartFoxErrorCode.Ok : SmartFoxErrorCode.Failed; }
        }

        /// <summary>
        /// The prices are per category; no one recipient's price is named.
        /// </summary>
        public GiftPriceInfo Price
        {
            // Each read returns a fresh GiftPriceInfo with every field at its default.
            get { return new GiftPriceInfo(); }
        }

        public GiftPriceCategoryInfo Category
        {
            // A failed response gives category id 0. Only id is filled, and the other fields keep
            // their defaults.
            get { return new GiftPriceCategoryInfo { id = this.ErrorCode == SmartFoxErrorCode.Ok ? this.Data.GetInt(CategoryIdKey) : 0 }; }
        }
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
