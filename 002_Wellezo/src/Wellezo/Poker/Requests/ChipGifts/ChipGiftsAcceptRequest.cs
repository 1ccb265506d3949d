using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Requests.ChipGifts
{
    public class ChipGiftsAcceptRequest : Wellezo.Casino.Network.EPRequest
    {
#pragma warning disable 169
        static string GiftIdKey;
#pragma warning restore 169
    }
}
