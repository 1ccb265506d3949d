/*
 * A policy that lets one popup tagged limitTag be shown and suggests Discard for tagged popups
 * after that; a further tagged Show also asks the context to discard the tag, so the context's own
 * check rejects it from then on.
 */
using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class TimidPolicy : PopupPolicy
	{
		public string limitTag;
		
		private bool popupShown;
		
		public TimidPolicy()
		{
			popupShown = false;
		}
		

		public override PopupContext.DisplayAction SuggestAction(Popup popup)
		{
			bool tagged = popup.descriptorTags != null && System.Array.IndexOf(popup.descriptorTags, limitTag) >= 0;
			return tagged && popupShown ? PopupContext.DisplayAction.Discard : PopupContext.DisplayAction.Show;
		}

		public override void OnPopupDisplayActionTaken ( Popup popup, PopupContext.DisplayAction action )
		{
			foreach (string _tag in popup.descriptorTags)
			{
				if (_tag.Equals(limitTag))
				{
					switch (action) {
					case PopupContext.DisplayAction.Show:
						// The first tagged Show only sets the flag, so the context is asked to
						// discard the tag only from a second tagged Show onward.
						if (popupShown == true)
						{
							context.DiscardQueuedPopupsByTag(limitTag);
							context.DiscardStoredPopupsByTag(limitTag);
						}
						
						popupShown = true;
						break;
						
					default:
						return;
					}
				}
			}
		}
	}
}
