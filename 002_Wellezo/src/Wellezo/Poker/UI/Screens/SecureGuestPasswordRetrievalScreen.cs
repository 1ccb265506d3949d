using UnityEngine;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Unity.UI.Screens;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName(Name)]
	public class SecureGuestPasswordRetrievalScreen : CasinoScreen
	{
        public const string Name = "SecureGuestPasswordRetrievalScreen";
	}
}
