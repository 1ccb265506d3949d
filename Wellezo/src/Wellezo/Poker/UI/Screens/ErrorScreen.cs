/*
 * Marks the error screen; Name matches its ScreenName attribute.
 */
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("ErrorScreen")]
    public class ErrorScreen : CasinoScreen
    {
        public const string Name = "ErrorScreen";
    }
}
