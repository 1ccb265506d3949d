using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Features.TableGifts
{
    public class GiftInfo
    {
        public const int DefaultGiftId = -1;

        public string actionText;
        public int categoryId;
        public int categoryRank;
        public int id;
        public string name;
        public int permanent;
        public string pictureUrl;
        public string picIphoneUrl;
        public int premium;
        public int price;
        public int unlockLevel;
        public int userFilter;
        /// <summary>The gift's name in the shop (a premium item's holds the premium item's).</summary>
        public string giftId;
        /// <summary>Whether the gift is on the popular tab.</summary>
        public bool popular;
    }
}
