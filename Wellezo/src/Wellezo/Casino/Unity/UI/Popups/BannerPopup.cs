/*
 * Hides the HUD while shown and brings it back on dismissal. buttonClicked records whether the
 * popup was closed by its button (1) or by pressing the background (0).
 */
using UnityEngine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Messaging;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class BannerPopup : Popup
	{
		#region Events

		public delegate void BackgroundPressedHandler(BannerPopup popup);
		public event BackgroundPressedHandler backgroundPressed;
		#endregion

		public const int BackgroundClicked = 0;
		public const int ButtonClickedConstant = 1;

		public int buttonClicked = BackgroundClicked;

		public override void Start()
		{
			this.MessageDisplayed += this.PopupDisplayed;
			this.MessageDismissed += this.PopupDismissed;
			base.Start();
		}

		public void PopupDisplayed(Popup sender, PopupDisplayedEventArgs e)
		{
			PopupManager.Instance.EnableHud(false);
		}

		public void PopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
			PopupManager.Instance.EnableHud(true);
		}
		
		public virtual void DismissButtonClicked()
		{
			this.buttonClicked = ButtonClickedConstant;
			this.Dismiss();
		}

		public void BackgroundPressed()
		{
			this.buttonClicked = BackgroundClicked;
			// The background event fires before Dismiss, so listeners still see buttonClicked as 0
			// and the popup not yet dismissed.
			if (this.backgroundPressed != null)
			{
				this.backgroundPressed(this);
			}
			this.Dismiss();
		}
	}
}
