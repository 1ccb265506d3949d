/*
 * A policy that caps how many popups tagged limitTag are shown: each tagged Show counts, and once
 * the count reaches maxNumberOfPopups, further tagged popups get Discard and the context is told
 * to discard the tag.
 */
using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class LimitingPolicy : PopupPolicy
	{
		public string limitTag;
		
		public int maxNumberOfPopups;
		
		private int numberOfPopups;
		
		public LimitingPolicy()
		{
			numberOfPopups = 0;
		}
		
		public override PopupContext.DisplayAction SuggestAction(Popup popup)
		{
			bool tagged = popup.descriptorTags != null && System.Array.IndexOf(popup.descriptorTags, limitTag) >= 0;
			// Example: with maxNumberOfPopups 2, two tagged Shows bring the count to 2, so the
			// third tagged popup gets Discard; a limit of 0 discards every tagged popup, while
			// untagged popups always get Show.
			return tagged && numberOfPopups >= maxNumberOfPopups ? PopupContext.DisplayAction.Discard : PopupContext.DisplayAction.Show;
		}

		public override void OnPopupDisplayActionTaken (Popup popup, PopupContext.DisplayAction action)
		{
			foreach (string _tag in popup.descriptorTags)
			{
				if (_tag.Equals(limitTag))
				{
					switch (action) 
					{
					case PopupContext.DisplayAction.Show:
						numberOfPopups++;
						
						// Every tagged Show at or past the limit re-adds the same tag, which the
						// context's set keeps as one entry.
						if (numberOfPopups >= maxNumberOfPopups)
						{
							context.DiscardQueuedPopupsByTag(limitTag);
							context.DiscardStoredPopupsByTag(limitTag);
						}
						break;
						
					default:
						break;
					}
				}
			}
		}
	}
}
