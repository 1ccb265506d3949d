/*
 * A popup context that, after the base tag check, asks its policies in array order for a display
 * action and reports every action taken to all of them.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class PoliciedPopupContext : PopupContext
	{
		public PopupPolicy[] policies;
	
		/// <summary>
		/// The first policy that does not suggest showing the popup decides.
		/// </summary>
		public override DisplayAction SuggestAction(Popup popup)
		{
			DisplayAction action = base.SuggestAction(popup);
			// The base check runs first, so a tag the context already discards settles the answer
			// before any policy is asked; an empty policies array leaves the base answer.
			for (int i = 0; i < policies.Length && action == DisplayAction.Show; i++)
			{
				action = policies[i].SuggestAction(popup);
			}
			return action;
		}

		public override void OnPopupDisplayActionTaken (Popup popup, DisplayAction action)
		{
			foreach (PopupPolicy policy in policies)
			{
				policy.OnPopupDisplayActionTaken(popup, action);
			}
		}
	}
}
