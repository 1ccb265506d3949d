using System;
using System.Collections;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Casino.Unity.SmartHammer
{
	/// <summary>
	/// The table's notice popup: shows the text of a localization key and, once the player has dismissed it (at
	/// once when there is no popup to show), calls back.
	/// </summary>
	public class SmartHammerPopup : Popup
	{
		public const string PrefabName = "SmartHammerPopup";

		public static IEnumerator ShowPopup(string messageKey, Action onDismissed)
		{
			Popup popup = null;
			bool dismissed = false;
			ApplicationMonoBehaviour.popupController.Show(PrefabName, new PopupConfig(), instance => popup = instance.GetComponentInChildren<Popup>());
			if (popup != null)
			{
				popup.SetLabel(LocalizationService.Get(messageKey));
				popup.dismissed += (sender, e) => dismissed = true;
				while (!dismissed)
				{
					yield return null;
				}
			}
			onDismissed();
		}
	}
}
