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
		

		public override void OnPopupDisplayActionTaken ( Popup popup, PopupContext.DisplayAction action )
		{
			foreach (string _tag in popup.descriptorTags)
			{
				if (_tag.Equals(limitTag))
				{
					switch (action) {
					case PopupContext.DisplayAction.Show:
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
