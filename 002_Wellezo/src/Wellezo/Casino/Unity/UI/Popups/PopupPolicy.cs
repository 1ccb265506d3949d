using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public abstract class PopupPolicy : Behavior
	{
		public abstract PopupContext.DisplayAction SuggestAction (Popup popup);

		public abstract void OnPopupDisplayActionTaken (Popup popup, PopupContext.DisplayAction action);
	}
}
