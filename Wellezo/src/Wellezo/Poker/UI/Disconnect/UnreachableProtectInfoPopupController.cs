/*
 * Controls an info popup about unreachable protection. A static ShowPopup entry names the popup
 * prefab, and this controller also receives game events that carry a dictionary payload.
 * Dismissals arrive in OnDismissed, and counters are logged under the "flow" counter,
 * "popup_dialog" kingdom and "dp_details" class, noting whether the close button caused the
 * dismissal.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.UI.Disconnect
{
	public class UnreachableProtectInfoPopupController : Wellezo.Casino.Unity.Behavior
	{
		[SerializeField]
		private Popup popup;

		private const string UnreachableProtectInfoPopupPrefabName = "UnreachableProtectInfoPopup";

		/// <summary>
		/// Tells a close-button dismissal apart from other dismissals when OnDismissed runs.
		/// </summary>
		private bool isDismissedFromCloseButton;

		private const string ZTrackPopupStateCountStatCounter = "flow";

		private const string ZTrackPopupStateCountStatKingdom = "popup_dialog";

		private const string ZTrackPopupStateCountStatClass = "dp_details";

		public static void ShowPopup()
		{
			Wellezo.Casino.Unity.ApplicationMonoBehaviour.popupController.Show(UnreachableProtectInfoPopupPrefabName, new PopupConfig(), null);
		}

		/// <summary>
		/// Static, so ShowPopup can log without an instance; only the genus varies between calls.
		/// </summary>
		private static void LogCounter(string trackGenus)
		{
		}

		private void Awake()
		{
		}

		private void OnDestroy()
		{
		}

		public void CloseButtonPressed()
		{
		}

		private void OnGameEvent(string command, CheckableDictionary data)
		{
		}

		private void OnDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}
	}
}
