using System.Collections;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// How the factory loads a popup's prefab by name (through the prefab loader) and makes its instance.
	/// </summary>
	public partial class PopupFactory
	{
		/// <summary>
		/// Builds an error popup from its options (Popup.PopupCreateTitleKey, Popup.PopupCreateMessageOption);
		/// an error popup stays through context changes and shows above the others.
		/// </summary>
		public void CreateErrorPopup(Hashtable options)
		{
			this.CreateOneButtonErrorPopup(options[Popup.PopupCreateTitleKey] as string, options[Popup.PopupCreateMessageOption] as string, delegate(GameObject popup)
			{
				Popup errorPopup = popup.GetComponentInChildren<Popup>();
				errorPopup.depth = ErrorPopupDepth;
				errorPopup.SetMetadata(PopupManager.ErrorPopupMetadataKey, PopupManager.ErrorPopupMetadataValue);
			});
		}

		private void CreatePopup(string popupName, UnityPrefabLoader.AssetLoadedHandler callback, bool allowMultipleLoading = false)
		{
			if (!allowMultipleLoading && currentlyLoadingPopupName.Contains(popupName))
			{
				return;
			}

			currentlyLoadingPopupName.Add(popupName);
			UnityPrefabLoader.Load(popupName, callback);
		}

		private void CreateOverlayLoadingPopup(string overlayName, UnityPrefabLoader.AssetLoadedHandler callback)
		{
			UnityPrefabLoader.Load(overlayName, callback);
		}

		private void CreateOverlayLoadingPopup(string overlayName, PopupLoadedHandler callback)
		{
			UnityPrefabLoader.Load(overlayName, delegate(string name, Object loadedObject)
			{
				callback(loadedObject as GameObject);
			});
		}

		/// <summary>
		/// Makes the instance of a loaded popup prefab and hands it on, then queues it for display.
		/// </summary>
		private void ProcessLoadedPopup(PopupLoadedHandler callback, Object loadedObject)
		{
			GameObject popup = instantiatedPopup(loadedObject.name, loadedObject, true);
			callback(popup);
			QueueForDisplay(popup);
		}

		private GameObject instantiatedPopup(string name, Object loadedObject, bool shouldOverlay)
		{
			RemoveLoadingPopup(name);
			return (GameObject)Instantiate(loadedObject);
		}

		/// <summary>
		/// Puts a popup in the scene's popup collection and lets the scene's displayer show the next popup its
		/// context allows; a part of a popup (its buttons) holds no Popup and is not queued.
		/// </summary>
		private void QueueForDisplay(GameObject instance)
		{
			if (instance.GetComponentInChildren<Popup>() == null)
			{
				return;
			}

			AddPopupToScreenObject(instance);
			if (PopupManager.Instance.popupDisplayer != null)
			{
				PopupManager.Instance.DisplayNextPopup();
			}
		}

		/// <summary>
		/// Loads the popup, makes its instance, drops the loading overlay that stood for it and hands it on.
		/// </summary>
		private GameObject instantiatedPopup(string popupName, PopupLoadedHandler callback, GameObject loadingOverlay, bool shouldOverlay)
		{
			GameObject popup = null;
			UnityPrefabLoader.Load(popupName, delegate(string name, Object loadedObject)
			{
				popup = instantiatedPopup(popupName, loadedObject, shouldOverlay);
				if (loadingOverlay != null)
				{
					Destroy(loadingOverlay);
				}
				this.DestroyLoadingOverlay();
				RunCustomLoad(popup, delegate(GameObject loadedPopup)
				{
					callback(loadedPopup);
					if (!shouldOverlay)
					{
						QueueForDisplay(loadedPopup);
					}
				});
			});
			return popup;
		}

		/// <summary>
		/// Runs the popup's custom load, where it has one, and hands the popup on when the load calls back; a popup
		/// without one is handed on at once.
		/// </summary>
		private static void RunCustomLoad(GameObject popup, PopupLoadedHandler loaded)
		{
			PopupCustomLoad customLoad = popup.GetComponentInChildren<PopupCustomLoad>();
			if (customLoad == null)
			{
				loaded(popup);
				return;
			}
			customLoad.DoCustomLoad(popup, delegate(GameObject popupInstance)
			{
				loaded(popupInstance);
			});
		}

		private static GameObject FindChildWithName(GameObject parent, string childName)
		{
			foreach (Transform child in parent.GetComponentsInChildren<Transform>(true))
			{
				if (child.name == childName)
				{
					return child.gameObject;
				}
			}
			return null;
		}

		private static Object Instantiate(Object original)
		{
			return Object.Instantiate(original);
		}

		private static void Destroy(Object target)
		{
			Object.Destroy(target);
		}

		private void StartCoroutine(IEnumerator routine)
		{
			CasinoApp.Instance.features.StartCoroutine(routine);
		}
	}
}
