/*
 * Marks the auto-reconnect screen; Name repeats the ScreenName attribute's string for lookups in
 * code.
 */
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("AutoReconnectScreen")]
    public class AutoReconnectScreen : CasinoScreen
    {
        public const string Name = "AutoReconnectScreen";
    }
}
