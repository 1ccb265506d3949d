/*
 * An empty CasinoScreen registered under its own Name constant.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName(Name)]
	public class SecureGuestPasswordRetrievalScreen : CasinoScreen
	{
        public const string Name = "SecureGuestPasswordRetrievalScreen";
	}
}
