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
    }
}
