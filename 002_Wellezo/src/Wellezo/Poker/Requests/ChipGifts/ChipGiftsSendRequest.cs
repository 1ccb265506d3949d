using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Requests.ChipGifts
{
    public class ChipGiftsSendRequest : Wellezo.Casino.Network.EPRequest
    {
#pragma warning disable 169
        static string ZidsKey;
#pragma warning restore 169
    }
}
