/*
 * Builds an EPRequest for the chipGiftsAcceptAll command, carrying every given gift id as one
 * array parameter instead of one request per gift.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Requests.ChipGifts
{
    public class ChipGiftsAcceptAllRequest : Wellezo.Casino.Network.EPRequest
    {
#pragma warning disable 169
        /// <summary>
        /// Parameter name under which the whole gift id array is sent.
        /// </summary>
        static string GiftIdsKey = "giftIds";
#pragma warning restore 169
        public const string CommandName = "chipGiftsAcceptAll";

        /// <summary>
        /// Accepts each gift in giftIds.
        /// </summary>
        public ChipGiftsAcceptAllRequest(string[] giftIds) : base(CommandName)
        {
            this.AddParameter(GiftIdsKey, giftIds);
        }
    }
}
