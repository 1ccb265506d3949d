/*
 * A casino screen registered as "SecureGuestCreateScreen"; its name constant is itself called
 * ScreenName, which the attribute reads.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
	[ScreenName (ScreenName)]
	public class SecureGuestCreateScreen : CasinoScreen
	{
		public const string ScreenName = "SecureGuestCreateScreen";

		public void Start ()
		{
		}
	}
}
