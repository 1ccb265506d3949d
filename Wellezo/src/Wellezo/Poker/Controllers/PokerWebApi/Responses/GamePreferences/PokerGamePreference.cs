/*
 * The names of the poker game's preferences.
 */
namespace Wellezo.Poker.Controllers.PokerWebApi.Responses.GamePreferences
{
    public static class PokerGamePreference
    {
        /// <summary>
        /// Whether the dealer greets and speaks in the dealer chat.
        /// </summary>
        public const string ChatGreetings = "ChatGreetings";
    }
}
