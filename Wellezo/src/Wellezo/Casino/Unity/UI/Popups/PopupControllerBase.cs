using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public abstract class PopupControllerBase : Behavior
	{
		/// <summary>
		/// The game event a popup's controller sends to have its popup closed.
		/// </summary>
		public const string ClosePopupControllerEventName = "ClosePopupController";

		protected Popup popup;

		/// <summary>
		/// The screen the popup shows, as its root view's screen.
		/// </summary>
		protected IScreen myScreen;
		
		/// <summary>
		/// Initialize the controller. Used instead of MonoBehaviour's Start/Awake methods
		/// to avoid issues with the timing of those calls.
		/// </summary>
		public abstract void Init();
			
		private void Awake()
		{
			Init();
		}

		public void SetPopup(Popup popupRef)
		{
			popup = popupRef;
		}
		
		public void Dismiss()
		{
			if (popup != null)
			{
				popup.Dismiss();
			}
		}
		
		// Event handlers below
		public virtual void OnDisplayed()
		{
			
		}
		
		public virtual void OnShowAnimationComplete()
		{
			
		}
		
		public virtual void OnDismissed()
		{
			
		}
		
		public virtual void OnHideAnimationComplete()
		{
			
		}
	}
}
