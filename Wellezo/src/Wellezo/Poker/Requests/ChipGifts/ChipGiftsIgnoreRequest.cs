using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Requests.ChipGifts
{
    public class ChipGiftsIgnoreRequest : Wellezo.Casino.Network.EPRequest
    {
#pragma warning disable 169
        static string GiftIdKey = "giftId";
#pragma warning restore 169
        public const string CommandName = "chipGiftsIgnore";

        /// <summary>
        /// Ignores the gift giftId: it is removed without its chips.
        /// </summary>
        public ChipGiftsIgnoreRequest(string giftId) : base(CommandName)
        {
            this.AddParameter(GiftIdKey, giftId);
        }
    }
}
