/*
 * Base for the policies a PoliciedPopupContext consults; the context property looks that context
 * up on the policy's own object on each access.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public abstract class PopupPolicy : Behavior
	{
		protected PoliciedPopupContext context
		{
			get { return GetComponent<PoliciedPopupContext>(); }
		}

		public abstract PopupContext.DisplayAction SuggestAction (Popup popup);

		public abstract void OnPopupDisplayActionTaken (Popup popup, PopupContext.DisplayAction action);
	}
}
