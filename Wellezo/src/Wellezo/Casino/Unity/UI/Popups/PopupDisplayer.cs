using System;
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class PopupDisplayer : Behavior
	{
		private const int ImmediatePopupDepth = 10;
		private const int NormalPopupDepth = 50;
		
		[SerializeField]
		protected List<PopupCollection> collections;
		
		[SerializeField]
		protected PopupCollection defaultCollection;
		
		private Dictionary<string, Popup> activePopupPerCollection;
		
		public PopupDisplayer()
		{
			collections = new List<PopupCollection>();
			defaultCollection = null;
			activePopupPerCollection = null;
		}
		
		private void InitializeActivePopupPerCollection()
		{
			if (activePopupPerCollection == null)
			{
				activePopupPerCollection = new Dictionary<string, Popup>();
				
				foreach (PopupCollection collection in collections)
				{
					activePopupPerCollection.Add(collection.collectionTag, null);
				}
				
				activePopupPerCollection.Add(defaultCollection.collectionTag, null);
			}
		}
		
		private void SortCollections()
		{
			collections.Sort((PopupCollection x, PopupCollection y) => x.collectionPriority.CompareTo(y.collectionPriority));
		}
		
		public void Awake()
		{
			PopupManager.Instance.popupDisplayer = this;
			InitializeActivePopupPerCollection();
			SortCollections();
		}
		
		
		/// <summary>
		/// Splits up popups out into their collections and displays
		/// them appropriately.
		/// </summary>
		public virtual void DisplayNextPopup(PopupContext context)
		{
			foreach (KeyValuePair<string, Popup> activePopupPair in new List<KeyValuePair<string, Popup>>(activePopupPerCollection))
			{
				// Still has one being displayed
				if (activePopupPair.Value != null)
				{
					continue;
				}
				
				foreach (PopupCollection collection in new List<PopupCollection>(collections) { defaultCollection })
				{
					if (!collection.collectionTag.Equals(activePopupPair.Key))
					{
						continue;
					}
					
					Popup popup = collection.GetAndRemoveNext();
					
					if (popup == null)
					{
						continue;
					}

					// Check with context to see what's suggested
					PopupContext.DisplayAction action = context.SuggestAction(popup);
					context.OnPopupDisplayActionTaken(popup, action);
					if (action != PopupContext.DisplayAction.Show)
					{
						// A popup put aside lets the next one of its collection come up.
						if (action == PopupContext.DisplayAction.Store)
						{
							context.StorePopup(popup);
						}
						else
						{
							popup.Discard();
						}
						DisplayNextPopup(context);
						return;
					}
					else
					{
						// We're going to display
						popup.displayed += OnPopupDisplayed;
						popup.dismissed += OnPopupDismissed;
						popup.depth = collection.collectionPriority == 0 ? NormalPopupDepth : ImmediatePopupDepth;
						popup.SetZTrackPhylum(context.identifier);
						popup.Display();
						
						activePopupPerCollection[collection.collectionTag] = popup;
					}
					
				}
			}
		}
		
		public void EnqueuePopup(Popup popup)
		{
			InitializeActivePopupPerCollection();
			SortCollections();
			
			foreach (PopupCollection collection in collections)
			{
				if (collection.collectionTag.Equals(popup.collectionTag))
				{
					popup.collectionPriority = collection.collectionPriority;
					collection.Add(popup);
					return;
				}
			}
			
			// No matching collection, put it in
			defaultCollection.Add(popup);
		}
		
		public void AddAlreadyDisplayingPopup(Popup popup)
		{
			popup.displayed += OnPopupDisplayed;
			popup.dismissed += OnPopupDismissed;
			popup.depth = popup.collectionPriority == 0 ? NormalPopupDepth : ImmediatePopupDepth;
			activePopupPerCollection[popup.collectionTag] = popup;
		}
		
		
		public void OnSwitchingContext(PopupContext oldContext, PopupContext newContext)
		{
			StoreAllPopups(oldContext);
		}
		
		
		/// <summary>
		/// Store all AND the current popup as stored
		/// </summary>
		public void StoreAllPopups(PopupContext oldContext)
		{
			foreach (PopupCollection collection in collections)
			{
				collection.StoreAll();
			}
			defaultCollection.StoreAll();
			
			foreach (KeyValuePair<string, Popup> activeCollectionPair in activePopupPerCollection)
			{
				if (activeCollectionPair.Value != null)
				{
					oldContext.StorePopup(activeCollectionPair.Value);
				}
			}
		}
		
		/// <summary>
		/// Clear all popups that are not tagged with 'errorPopup' or 'Immediate'. Good
		/// for clearing out whatever's showing in the backgroud before switching contexts so they won't
		/// interrupt and force a new popup context to be created
		/// </summary>
		public void ClearAllNonErrorPopups()
		{
			foreach (PopupCollection collection in collections)
			{
				collection.ClearAllNonProtected();
			}
			defaultCollection.ClearAllNonProtected();
		}
		
		public void ClearAllPopups()
		{
			foreach (PopupCollection collection in collections)
			{
				collection.ClearAllPopups();
			}
			defaultCollection.ClearAllPopups();
		}

		public void OnPopupDisplayed(Popup sender, PopupDisplayedEventArgs e)
		{
			// Do nothing for now
		}
		
		public void OnPopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
			// A popup without a tag of its own was shown from the default collection.
			foreach (string collectionTag in new List<string>(activePopupPerCollection.Keys))
			{
				if (activePopupPerCollection[collectionTag] == sender)
				{
					activePopupPerCollection[collectionTag] = null;
				}
			}
			sender.displayed -= OnPopupDisplayed;
			sender.dismissed -= OnPopupDismissed;
			PopupManager.Instance.DisplayNextPopup();
		}
	}
}
