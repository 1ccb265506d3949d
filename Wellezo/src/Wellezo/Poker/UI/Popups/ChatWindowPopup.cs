/*
 * Popup that reports shared empty argument instances for both its displayed and dismissed events;
 * AutoDismiss marks the close as automatic before dismissing.
 */
using UnityEngine;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Popups
{
	public class ChatWindowPopup : Popup
	{
		private bool autoDismissed = false;

		public void AutoDismiss()
		{
			this.autoDismissed = true;
			this.Dismiss();
		}

		protected override PopupDisplayedEventArgs OnDisplayed()
		{
			return PopupDisplayedEventArgs.EmptyInstance;
		}

		protected override PopupDismissedEventArgs OnDismissed()
		{
			return PopupDismissedEventArgs.EmptyInstance;
		}
	}
}
