/*
 * A popup that drives a PopupControllerBase and an optional PopupAnimationController. Start hands
 * the controller this popup, hooks the close button to Dismiss and subscribes to the animation end
 * events; display and dismiss notifications are forwarded to the controller and sent as
 * ControlPanelShown and ControlPanelHidden broadcasts. An animated dismiss plays the hide
 * animation and, when it ends, dismisses immediately.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class PopupControlPanel : Popup
	{
		[SerializeField]
		private PopupControllerBase popupController;
		
		[SerializeField]
		protected PopupAnimationController animationController;
		
		[SerializeField]
		private UIButton closeButton;
		
		[SerializeField]
		private GameObject popupRoot;
		
		/// <summary>
		/// Wire up the controller and animation controller here
		/// </summary>
		public override void Start()
		{
			base.Start();
			
			if (popupController != null)
			{
				popupController.SetPopup(this);
			}
			WireUpCloseButton();
			WireUpAnimationController();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Wait for the animation to complete before dismissing
		/// </summary>
		protected override void DismissAfterAnimation()
		{
			// Without an animation controller the hide-ended path runs at once, so the popup is
			// still dismissed.
			if (animationController == null)
			{
				HideAnimationEnded();
				return;
			}

			animationController.Hide();
		}

		protected override void NotifyDisplay()
		{
			base.NotifyDisplay();
			
			if (popupController != null)
			{
				popupController.OnDisplayed();
			}
			Broadcast("ControlPanelShown");
		}
		
		protected override void NotifyDismiss()
		{
			base.NotifyDismiss();
			
			if (popupController != null)
			{
				popupController.OnDismissed();
			}
			// Let the background popup know things need to go away
			Broadcast("ControlPanelHidden");
		}
		
		private void WireUpCloseButton()
		{
			if (closeButton != null)
			{
				UIEventListener.Get(closeButton.gameObject).onClick += DefaultCloseButtonHandler;
			}
		}
		
		private void WireUpAnimationController()
		{
			if (animationController == null)
			{
				// A serialized reference wins; otherwise the controller on the same object is
				// used, and with neither the end events stay unhooked.
				animationController = gameObject.GetComponent<PopupAnimationController>();
			}
			
			if (animationController != null)
			{
				animationController.HideAnimationEndedHandler += HideAnimationEnded;
				animationController.ShowAnimationEndedHandler += ShowAnimationEnded;
			}
		}

		private void DefaultCloseButtonHandler(GameObject gameObject)
		{
			Dismiss();
		}
		
		private void HideAnimationEnded()
		{
			popupController.OnHideAnimationComplete();

			// Passing DismissImmediately explicitly keeps a PlayAnimationBeforeDismiss setting
			// from replaying the hide animation.
			DismissWithAction(PopupDismissAction.DismissImmediately);
		}
		
		private void ShowAnimationEnded()
		{
			popupController.OnShowAnimationComplete();
		}
	}
}
