using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Requests.ChipGifts
{
    public class ChipGiftsSendRequest : Wellezo.Casino.Network.EPRequest
    {
#pragma warning disable 169
        static string ZidsKey = "zids";
#pragma warning restore 169
        public const string CommandName = "chipGiftsSend";

        /// <summary>
        /// Sends a chip gift to each user in zids.
        /// </summary>
        public ChipGiftsSendRequest(string[] zids) : base(CommandName)
        {
            this.AddParameter(ZidsKey, zids);
        }
    }
}
