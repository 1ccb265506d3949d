using System.Linq;
using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class CreatePopupOnClick : Behavior
	{
		public enum ShowBehavior
		{
			OneShot,	// Show the popup - once
			OneAtATime,	// Show a single popup
			NoLimit		// Show as many as you want
		};

		// Expected to be filled in by consumer.
		public string popupPrefabName;
		public ShowBehavior showBehavior;

		// Store the currently showing instance so we can fulfill 'OneShot' and 'OneAtATime' requests
		private GameObject currentlyShowingPopup;

		public void OnClick()
		{
			if (string.IsNullOrEmpty(popupPrefabName))
			{
				Log.Info("Invalid popup prefab [Name is null]");
				return;
			}
			if (currentlyShowingPopup != null)
			{
				if (showBehavior == ShowBehavior.OneShot)
				{
					Log.Info("Skipping - already showing, and consumer requested one-shot behavior");
					return;
				}
				if (showBehavior == ShowBehavior.OneAtATime)
				{
					Log.Info("Destroying current popup to clear the way for a new one...");
					GameObject.Destroy(currentlyShowingPopup);
				}
			}

			if (showBehavior == ShowBehavior.NoLimit)
			{
				Log.Info("Showing new popup NO LIMIT");
				CreatePopup();
			}
			else
			{
				Popup popup = GetComponentInChildren<Popup>();
				if (popup != null)
				{
					Log.Info("Showing new popup from scene");
					popup.Display();
					currentlyShowingPopup = popup.gameObject;
				}
				else
				{
					Log.Info("Showing new popup from prefab");
					CreatePopup();
				}
			}
		}
		
		private void CreatePopup()
		{
			PopupFactory.Instance.CreatePopup(popupPrefabName, loadedPopup =>
			{
				loadedPopup.transform.parent = gameObject.transform;
				
				loadedPopup.transform.localPosition = Vector3.zero;
				if (showBehavior != ShowBehavior.NoLimit)	// Don't need to track at all if using no limit
					currentlyShowingPopup = loadedPopup;
			});
		}
	}
}
