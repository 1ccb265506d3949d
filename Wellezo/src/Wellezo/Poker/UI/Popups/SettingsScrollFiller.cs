using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Auth;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// Settings script filler.
	/// Currently Deprecated, should be used if setting listing is used instead of popup creation
	/// </summary>
	public class SettingsScrollFiller : Behaviour
	{
		public GameObject facebookLogoutEntry;

		public GameObject securedGuestLogoutEntry;

		public GameObject guestLogoutEntry;

		public GameObject secureGuestResetEntry;

		public UIGrid objectGrid;

		void OnEnable()
		{
		}
	}
}
