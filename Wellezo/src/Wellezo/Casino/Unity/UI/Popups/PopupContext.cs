/*
 * Decides, per popup, whether it is shown or discarded from the tags it has been told to discard,
 * and passes stored popups to PopupManager; on Awake it makes itself PopupManager's current
 * context. Its decision and notification hooks are virtual, and PoliciedPopupContext overrides
 * them to consult policies.
 */
using System.Collections.Generic;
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

		/// <summary>
		/// Only ever grows: once a tag is added, every later popup carrying it gets Discard for the
		/// rest of this context's life.
		/// </summary>
		private HashSet<string> discardedTags = new HashSet<string>();
		
		public PopupContext()
		{

		}
		public void Awake()
		{
			// Switching in Awake means a context takes over as soon as its object is created or
			// loaded, with the previous context's waiting popups stored or cleared.
			PopupManager.Instance.ChangeContext(this);
		}
		
		public void OnDestroy()
		{

		}
		
		/// <summary>
		/// Show, unless the popup carries a tag whose popups this context discards.
		/// </summary>
		public virtual DisplayAction SuggestAction(Popup popup)
		{
			// The ?? lets a popup with null descriptorTags pass as untagged and get Show.
			foreach (string descriptorTag in popup.descriptorTags ?? new string[0])
			{
				if (discardedTags.Contains(descriptorTag))
				{
					return DisplayAction.Discard;
				}
			}
			return DisplayAction.Show;
		}

		public void StorePopup(Popup popup)
		{
			PopupManager.Instance.StorePopups(popup);
		}

		/// <summary>
		/// The queued and stored popups with the tag are discarded when their turn comes.
		/// </summary>
		public void DiscardPopupsByTag(string descriptorTag)
		{
			discardedTags.Add(descriptorTag);
		}

		public void DiscardQueuedPopupsByTag(string descriptorTag)
		{
			DiscardPopupsByTag(descriptorTag);
		}

		public void DiscardStoredPopupsByTag(string descriptorTag)
		{
			DiscardPopupsByTag(descriptorTag);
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
