/*
 * A screen with nothing of its own, registered under the name DummyScreen.
 */
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("DummyScreen")]
    public class DummyScreen : CasinoScreen
    {
        #pragma warning disable 168

        public DummyScreen()
        {
        }

        #pragma warning restore 168
    }
}
