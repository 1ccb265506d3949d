using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Requests.ChipGifts
{
    public class ChipGiftsAcceptAllRequest : Wellezo.Casino.Network.EPRequest
    {
#pragma warning disable 169
        static string GiftIdsKey;
#pragma warning restore 169
    }
}
