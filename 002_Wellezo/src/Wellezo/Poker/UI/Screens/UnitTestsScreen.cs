using UnityEngine;
using Wellezo.Casino.Unity.UI;
using Commands;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("UnitTestsScreen")]
    public class UnitTestsScreen : CasinoScreen
    {
    }
}
