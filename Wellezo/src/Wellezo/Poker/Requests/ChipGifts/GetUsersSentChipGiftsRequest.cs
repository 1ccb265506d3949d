namespace Wellezo.Poker.Requests.ChipGifts
{
    /// <summary>
    /// Asks which users the player has already sent a chip gift to (SendChipGiftsPopup's in-flight request).
    /// </summary>
    public class GetUsersSentChipGiftsRequest : Wellezo.Casino.Network.EPRequest
    {
        public const string CommandName = "chipGiftsGetUsersSent";

        public GetUsersSentChipGiftsRequest() : base(CommandName)
        {
        }
    }
}
