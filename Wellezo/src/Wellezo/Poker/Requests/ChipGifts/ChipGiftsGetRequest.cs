namespace Wellezo.Poker.Requests.ChipGifts
{
    /// <summary>
    /// Asks for the chip gifts waiting for the user; the answer lists them under "gifts".
    /// </summary>
    public class ChipGiftsGetRequest : Wellezo.Casino.Network.EPRequest
    {
        public const string CommandName = "chipGiftsGet";

        public ChipGiftsGetRequest() : base(CommandName)
        {
        }
    }
}
