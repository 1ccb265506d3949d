/*
 * A casino screen registered through its ScreenName attribute as "SecureGuestLoginScreen".
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
	[ScreenName (Name)]
	public class SecureGuestLoginScreen : CasinoScreen
	{
		public const string Name = "SecureGuestLoginScreen";

		public void Start ()
		{
		}
	}
}
