using System.Collections.Generic;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class PopupManager : Singleton<PopupManager>
    {
        public const string ErrorPopupMetadataKey = "errorPopup";
		public const string ErrorPopupMetadataValue = "true";

		private PopupContext context;
		
		private PopupDisplayer displayer;
		
		private List<Popup> popupsToTransition;
		
		// Store unused popups per context so that the
		// next time the context is loaded we can still
		// re-display this popup
		private Dictionary<string, List<Popup>> storedPopupsByContext;
		
		// Registry of popups, indexed by name instead of by instance
		// So PopupManager.Instance.ShowPopup("ErrorPopup") is a more
		// appropriate call than having to locate a particular GameObject
		// and retain that bit of information indefinitely
		private Dictionary<string, UnityEngine.GameObject> popupRegistry;
		
		public PopupManager()
		{
			popupsToTransition = new List<Popup>();
			storedPopupsByContext = new Dictionary<string, List<Popup>>();
			popupRegistry = new Dictionary<string, UnityEngine.GameObject>();
		}

		private void RetrievePopupsForCurrentContext()
		{
			if(storedPopupsByContext.ContainsKey(context.identifier))
			{
				List<Popup> popupsToRestore = storedPopupsByContext[context.identifier];
				
				// Reset those popups
				foreach (Popup popup in popupsToRestore) 
				{
					popup.waitBehavior = Popup.WaitBehavior.Wait;
					popup.transitionBehavior = Popup.TransitionBehavior.KeepDisplaying;
					RegisterPopupCallbacks(popup);
					displayer.EnqueuePopup(popup);
				}
				
				// Reset list
				storedPopupsByContext[context.identifier] = new List<Popup>();
			}
		}

		private void RegisterPopupCallbacks(Popup popup)
		{
			popup.displayed += context.OnPopupDisplayed;
			popup.dismissed += context.OnPopupDismissed;
		}
		
		private void UnRegisterPopupCallbacks(Popup popup)
		{
			popup.displayed -= context.OnPopupDisplayed;
			popup.dismissed -= context.OnPopupDismissed;
		}

		private void UnRegisterPopupCallbacks(IEnumerable<Popup> popups)
		{
			foreach (Popup popup in popups)
			{
				UnRegisterPopupCallbacks(popup);
			}
		}
		
		public PopupDisplayer popupDisplayer
		{
			get
			{
				return this.displayer;
			}
			set
			{
				this.displayer = value;
			}
		}

		/// <summary>
		/// Loads the popup by its prefab's name and shows it through the displayer; the registry keeps it
		/// under that name until it is dismissed. A name without a popup prefab shows nothing.
		/// </summary>
		public void ShowPopup(string popupPrefabName)
		{
			PopupFactory.Instance.CreatePopup(popupPrefabName, delegate(UnityEngine.GameObject instance)
			{
				Popup popup = instance.GetComponentInChildren<Popup>();
				if (popup == null)
				{
					Log.Warning("No popup prefab " + popupPrefabName);
					UnityEngine.Object.Destroy(instance);
					return;
				}
				popupRegistry[popupPrefabName] = instance;
				popup.dismissed += delegate(Popup sender, PopupDismissedEventArgs e)
				{
					UnityEngine.GameObject registered;
					if (popupRegistry.TryGetValue(popupPrefabName, out registered) && registered == instance)
					{
						popupRegistry.Remove(popupPrefabName);
					}
				};
			});
		}
		
		/// <summary>
		/// Dismisses the popup that ShowPopup showed under that name.
		/// </summary>
		public void HidePopup(string popupPrefabName)
		{
			UnityEngine.GameObject instance;
			if (popupRegistry.TryGetValue(popupPrefabName, out instance) && instance != null)
			{
				instance.GetComponentInChildren<Popup>().Dismiss();
			}
		}
		
		public void StorePopups(params Popup[] popupsToStore)
		{
			foreach (Popup popup in popupsToStore)
			{
				if (!storedPopupsByContext.ContainsKey(context.identifier))
				{
					storedPopupsByContext.Add(context.identifier, new List<Popup>());
				}
				
				List<Popup> currentContextPopups = storedPopupsByContext[context.identifier];
				currentContextPopups.Add(popup);
			}
		}
		
		public void TransitionPopup(Popup popup)
		{
			// Immediate behavior popups can be transitioned faster
			switch (popup.collectionPriority) 
			{
				case 0:
					displayer.DisplayNextPopup(context);	
					break;
				default:
					popupsToTransition.Add(popup);
					break;
			}
		}
		
		/// <summary>
		/// Add a popup to the given collection (it should already be there since the registry will only show popups specified
		/// by the PopupDisplayer/PopupCollections)
		/// </summary>
		/// <param name="popup">Popup.</param>
		public void EnqueuePopup(Popup popup)
		{
			displayer.EnqueuePopup(popup);
		}
		
		/// <summary>
		/// Called to delegate display to the appropriate popup
		/// displayer
		/// </summary>
		public void DisplayNextPopup()
		{
			displayer.DisplayNextPopup(context);
		}
		
		/// <summary>
		/// Called when switching contexts, either for an immediate popup or a
		/// general context change
		/// </summary>
		/// <param name="newContext">New context.</param>
		public void ChangeContext(PopupContext newContext)
		{	
			if (context == null)
			{
				// Initialization code
				context = newContext;
				displayer.DisplayNextPopup(newContext);
			}
			else
			{
				// Store off any popups we're not ready to discard, then discard them
				displayer.OnSwitchingContext(context, newContext);
				displayer.ClearAllNonErrorPopups();
				
				// Okay, context is switching
				context = newContext;
				// Grab back stored popups from this context
				RetrievePopupsForCurrentContext();
				
				// If there are any popups to transition to, do them first
				foreach (Popup popup in popupsToTransition)
				{
					EnqueuePopup(popup);
				}
				
				popupsToTransition.Clear();
				displayer.DisplayNextPopup(newContext);
			}
		}
	}
}
