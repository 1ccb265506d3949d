namespace Wellezo.Poker.Features.TableGifts
{
    /// <summary>
    /// The shout-out shop's items as gifts: the premium item (the premium gifts' names begin with its name, and the
    /// gift popup's list of all gifts leaves them out), chips and XP.
    /// </summary>
    public static class PokerShoutoutShopData
    {
        public static readonly GiftInfo PremiumItemData = new GiftInfo { giftId = "premium_item" };
        public static readonly GiftInfo ChipsData = new GiftInfo { giftId = "chips" };
        public static readonly GiftInfo XpData = new GiftInfo { giftId = "xp" };
    }
}
