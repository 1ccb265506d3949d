using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class PopupContext : Behavior
	{
		public enum DisplayAction
		{
			Show,
			Preference,
			Discard,
			Store
		}

		public string identifier;
		
		public PopupContext()
		{

		}
		public void Awake()
		{

		}
		
		public void OnDestroy()
		{

		}
		
		public virtual void OnPopupDisplayActionTaken(Popup popup, DisplayAction action)
		{
			
		}
		
		public virtual void OnPopupDisplayed(Popup sender, PopupDisplayedEventArgs e)
		{
			
		}
		
		public virtual void OnPopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
			
		}
	}
}
