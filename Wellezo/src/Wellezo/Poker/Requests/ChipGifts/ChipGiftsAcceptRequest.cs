using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Requests.ChipGifts
{
    public class ChipGiftsAcceptRequest : Wellezo.Casino.Network.EPRequest
    {
#pragma warning disable 169
        static string GiftIdKey = "giftId";
#pragma warning restore 169
        public const string CommandName = "chipGiftsAccept";

        /// <summary>
        /// Accepts the gift giftId: its chips go to the user.
        /// </summary>
        public ChipGiftsAcceptRequest(string giftId) : base(CommandName)
        {
            this.AddParameter(GiftIdKey, giftId);
        }
    }
}
