/*
 * An empty CasinoScreen registered under the name "UnitTestsScreen".
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("UnitTestsScreen")]
    public class UnitTestsScreen : CasinoScreen
    {
    }
}
