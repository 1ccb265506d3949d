/*
 * A casino screen registered as "LobbyScreen". It exposes an object to show on guest login and
 * three dotted key strings for a leave-game popup's title and its yes and no buttons. It also has
 * a feature-load callback, a static popup-loaded handler and a per-frame Update.
 */
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Poker.UI.Screens;

namespace Wellezo.Poker.UI.Screens
{
	[ScreenName (Name)]
	public class LobbyScreen : CasinoScreen
	{
		public const string Name = "LobbyScreen";
		public const string LeaveGamePopupTitleKey = "lobby.leavegamepopup.title";
		public const string LeaveGamePopupButton1Key = "lobby.leavegamepopup.button.yes";
		public const string LeaveGamePopupButton2Key = "lobby.leavegamepopup.button.no";
		public GameObject ObjectToShowOnGuestLogin;

		// Use this for initialization
		private void Start ()
		{
		}

		protected override void OnDestroy ()
		{
		}

		private void TrialPayCompletedLoading(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		// Update is called once per frame
		private void Update ()
		{
		}

		private static void OnPopupLoaded(GameObject popupObj)
		{
		}
	}
}
