using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Screens;
using Wellezo.Xcom.UI;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("ErrorScreen")]
    public class ErrorScreen : CasinoScreen
    {
        public const string Name = "ErrorScreen";
    }
}
