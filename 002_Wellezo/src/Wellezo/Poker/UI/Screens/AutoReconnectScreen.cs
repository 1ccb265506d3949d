using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Screens;
using Wellezo.Xcom.UI;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("AutoReconnectScreen")]
    public class AutoReconnectScreen : CasinoScreen
    {
        public const string Name = "AutoReconnectScreen";
    }
}
