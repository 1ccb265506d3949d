using UnityEngine;
using Wellezo.Casino.Auth;

namespace Wellezo.Casino
{
	public partial class CasinoApp
	{
		/// <summary>
		/// The device has no network.
		/// </summary>
		public bool IsOffline
		{
			get { return Application.internetReachability == NetworkReachability.NotReachable; }
		}

		/// <summary>
		/// The player's general game preferences.
		/// </summary>
		public Wellezo.Poker.Features.Preferences.Preferences Preferences
		{
			get { return Wellezo.Poker.Features.Preferences.PreferencesManager.GetPreference(Wellezo.Poker.Features.Preferences.PreferencesConstants.GeneralPreferenceSetKey); }
		}

		/// <summary>
		/// The logged-in user's data, or null.
		/// </summary>
		public UserData UserData
		{
			get { return this.user == null ? null : this.user.userData; }
		}
	}

	/// <summary>
	/// Whether the app's user has logged in.
	/// </summary>
	public static class LoginController
	{
		public static bool IsLoggedIn
		{
			get { return CasinoApp.Instance != null && CasinoApp.Instance.user != null && CasinoApp.Instance.user.isLoggedIn; }
		}
	}
}
