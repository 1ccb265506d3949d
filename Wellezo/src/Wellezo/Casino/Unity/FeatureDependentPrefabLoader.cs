using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Core.Util;
using LogLevel = Wellezo.Core.Util.Logger.Level;

namespace Wellezo.Casino.Unity
{
	public class FeatureDependentPrefabLoader : Behavior
	{
		public delegate void PrefabInstantiated(GameObject instance);
		//
		//	Public Events
		//
		public event PrefabInstantiated OnPrefabInstantiated;
		
		/// <summary>
		/// Display either a failed or succeeded prefab, depending on required features loading or not.
		/// This is based off the name of the features required.
		/// </summary>
		public string[] requiredFeatures;
		
		/// <summary>
		/// The prefab to show if all required features initialize successfully. This should generally be a full prefab.
		/// </summary>
		public string featuresLoadedPrefab;
		
		/// <summary>
		/// The prefab to show if all required features fail initialization. This could be the standard failure panel.
		/// </summary>
		public string featuresNotLoadedPrefab;
		
		/// <summary>
		/// Whether or not we should request each feature.
		/// </summary>
		public bool shouldRequestFeatures = true;

		/// <summary>
		/// The number of feature requests we've finished so far.
		/// </summary>
		private int finishedFeatureRequests = 0;
				
		/// <summary>
		/// Whether or not we've started loading our new prefab.
		/// </summary>
		private bool haveStartedPrefabLoad = false;

		/// <summary>
		/// Whether every feature request finished so far was successful.
		/// </summary>
		private bool allFeaturesSuccessful = true;

		/// <summary>
		/// Whether a feature marked as required to load has failed.
		/// </summary>
		private bool requiredFeatureFailed = false;

		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start()
		{
			RequestAllFeatures();
		}
		
		/// <summary>
		/// Called when the loader is destroyed.
		/// </summary>
		private void OnDestroy()
		{
			for (int i = 0; i < requiredFeatures.Length; i++)
			{
				Feature feature = CasinoApp.Instance.features.GetFeature(requiredFeatures[i]);
				if (feature != null)
				{
					feature.FeatureInitialized -= FeatureInitializedHandler;
				}
			}
		}
		
		/// <summary>
		/// Does the prefab creation.
		/// </summary>
		/// <param name="wasFeatureLoadSuccessful">If set to <c>true</c> was feature load successful.</param>
		private void DoPrefabCreation(bool wasFeatureLoadSuccessful)
		{
			// Grab the prefab object.
			GameObject prefabObject = null;
			if (wasFeatureLoadSuccessful)
			{
				// Start the prefab load instantiation.
				prefabObject = PrefabLocator.LoadFromResourcesWithPath(featuresLoadedPrefab, "HUD");
			}
			else
			{
				// Start the prefab load instantiation.
				prefabObject = PrefabLocator.LoadFromResourcesWithPath(featuresNotLoadedPrefab, "HUD");
			}
			
			// Create the prefab and unwrap the game object.
			if (prefabObject != null)
			{
				prefabObject = Instantiate(prefabObject) as GameObject;
				prefabObject.transform.parent = gameObject.transform.parent;
				
				// Child to this parent.
				prefabObject.transform.localPosition = gameObject.transform.localPosition;
				prefabObject.transform.localScale = gameObject.transform.localScale;
				
				prefabObject.SetActive(true);
				
				// Remove the placeholder, so it doesn't continue to hit freeze codes.
				NGUITools.SetActive(gameObject, false);
				
				// Send back the instance the prefab we just instantiated.
				if (OnPrefabInstantiated != null)
				{
					OnPrefabInstantiated(prefabObject);
				}
			}
			else
			{
				Log.Info("LoadFromResource call resulted in a NULL prefab object", LogLevel.ERROR);
			}
		}

		/// <summary>
		/// Requests all features.
		/// </summary>
		private void RequestAllFeatures()
		{
			if (shouldRequestFeatures)
			{
				// Loop through each required feature.
				for (int i = 0; i < requiredFeatures.Length; i++)
				{
					// Look up each feature, by its matched feature type.
					Feature feature = CasinoApp.Instance.features.GetFeature(requiredFeatures[i]);
					if (feature != null)
					{
						// Subscribe to events.
						feature.FeatureInitialized += FeatureInitializedHandler;
						
						// Request a feature load.
						feature.Initialize(null);
					}
				}
			}
		}
		
		/// <summary>
		/// Features the initialized handler.
		/// </summary>
		/// <param name="genericFeature">Generic feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void FeatureInitializedHandler(Feature genericFeature, string name, bool successful)
		{
			// Count the number of times we've called a feature requested.
			finishedFeatureRequests++;

			if (!successful)
			{
				allFeaturesSuccessful = false;
				if (genericFeature.RequiredToLoad)
				{
					requiredFeatureFailed = true;
				}
			}
			
			// If all are finished...
			// Do a check to make sure we've finished all feature initialized calls before continuing on to loading prefab.
			if (finishedFeatureRequests >= requiredFeatures.Length && !haveStartedPrefabLoad)
			{
				haveStartedPrefabLoad = true;

				if (requiredFeatureFailed)
				{
					//if a feature is marked as required and is not successful then hide the normal modal
					ModalWindow.instance.HideImmediate();
				}

				// Do prefab creation after the features are all loaded.
				DoPrefabCreation(allFeaturesSuccessful);
			}
		}
		
		/// <summary>
		/// Prefabs the loaded.
		/// </summary>
		/// <param name="prefabObject">Prefab object.</param>
		private void PrefabLoaded(GameObject prefabObject)
		{
			prefabObject.transform.parent = gameObject.transform.parent;
			prefabObject.transform.localPosition = gameObject.transform.localPosition;
			prefabObject.transform.localScale = gameObject.transform.localScale;
			
			NGUITools.SetActive(prefabObject, true);

			NGUITools.SetActive(gameObject, false);
		}
	}
}
