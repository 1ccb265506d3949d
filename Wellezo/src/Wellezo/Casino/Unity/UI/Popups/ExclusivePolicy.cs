/*
 * A policy that always suggests Show; when isPolicyEnabled is set and a popup tagged exclusiveTag
 * is stored, it has the context discard that tag, so later popups carrying it get Discard from the
 * context's own tag check.
 */
using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class ExclusivePolicy : PopupPolicy
	{
		public string exclusiveTag;
		public bool isPolicyEnabled;
		
		public override PopupContext.DisplayAction SuggestAction(Popup popup)
		{
			return PopupContext.DisplayAction.Show;
		}

		public override void OnPopupDisplayActionTaken ( Popup popup, PopupContext.DisplayAction action )
		{
			if (!isPolicyEnabled) 
			{
				return;
			}
			
			foreach (string _tag in popup.descriptorTags)
			{	
				if (_tag.Equals(exclusiveTag))
				{
					switch (action) {
					case PopupContext.DisplayAction.Store:
						context.DiscardPopupsByTag(exclusiveTag);
						break;
					}
				}
			}
		}
	}
}
