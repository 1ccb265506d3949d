/*
 * Tracks which features a screen needs, and raises one event when they are ready or another when a
 * required feature fails. RegisterFeatureDependencies reads the screen name from the
 * ScreenNameAttribute and fetches the screen's full and required feature lists from the registry.
 * LoadFeatures then reports features that are already initialized at once and registers
 * OnFeatureLoaded for the others. Each result takes the feature off both pending lists and decides
 * between loaded, failed or waiting. Handlers are removed from the registry on success, on failure
 * and on destroy.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Core.Util;
using ascLogger = Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI
{
	public class ScreenFeatureDependencies : Behavior
	{
		public const string Channel = "ScreenFeatureDependencies";

		/// <summary>
		/// Serialized so that the pending names show in the inspector; Awake replaces these with
		/// empty lists.
		/// </summary>
		[SerializeField]
		List<string> allFeaturesPending;
		[SerializeField]
		List<string> requiredFeaturesPending;

		/// <summary>
		/// The screen name from the attribute, used in the logs and as the argument of both events.
		/// </summary>
		string objectName;

		#region all features & required featured loaded
		public event OnFeaturesLoadedHandler OnFeaturesLoaded;
		#endregion

		#region some features failed to load
		public event OnFeatureFailedToLoadHandler OnFeaturesFailedToLoad;
		#endregion

		#region methods from MonoBehaviour
		void Awake()
		{
			allFeaturesPending = new List<string>();
			requiredFeaturesPending = new List<string>();
		}

		void OnDestroy()
		{
			OnFeaturesLoaded = null;
			RemoveAllInitializationHandlers();
		}
		#endregion
			
		#region public methods
		public void RegisterFeatureDependencies()
		{
			FeatureRegistry signInFeature = CasinoApp.Instance.features;

			// GetType gives the runtime type, and GetCustomAttribute also searches base classes,
			// so the attribute may sit on the concrete screen class or on any ancestor.
			ScreenNameAttribute screenNameAttribute = (ScreenNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ScreenNameAttribute));
			if ( screenNameAttribute == null ) {
				ascLogger.Log.ErrorCB(LogUtil.ChannelMessage(Channel, "*** FAILURE *** - " + GetType() + " must declare screen name attribute."));

				// Without the attribute the error is logged, and the name test_screen is used to
				// look up features.
				screenNameAttribute = new ScreenNameAttribute("test_screen");
			}

			objectName = screenNameAttribute.name;

			allFeaturesPending = signInFeature.GetFeatureNamesForScreen( objectName );
			requiredFeaturesPending = signInFeature.GetRequiredFeaturesForScreen( objectName );
		}

		public void LoadFeatures()
		{
			List<string> loadFeaturesQuery = new List<string>(allFeaturesPending); //copy pending feature names because we may 
			// modify the allFeaturesPending list if the features are already initialized

			foreach (string featureName in loadFeaturesQuery)
			{
				if (CasinoApp.Instance.features.IsFeatureInitialized(featureName))
				{
					// Reported as a success at once, which can raise OnFeaturesLoaded before the
					// loop ends.
					OnFeatureLoaded(CasinoApp.Instance.features.GetFeature(featureName), featureName, true);
					continue;
				}

				FeatureInitializedHandler handler = OnFeatureLoaded;

				// A false return only logs, and that feature stays pending.
				if (!CasinoApp.Instance.features.OnRequestedFeatureInitialized(featureName, handler))
				{
					ascLogger.Log.Info("Unable to register for load feature notification on feature:" + featureName);
				}
				else
				{
					ascLogger.Log.Info("Registered for load feature notification on feature:" + featureName);
				}
			}
		}
		#endregion

		#region private methods
		void RemoveAllInitializationHandlers()
		{
			// Only features that are still pending are unregistered; OnFeatureLoaded already
			// unregistered the ones that reported.
			List<string> loadFeaturesQuery = new List<string>(allFeaturesPending);

			foreach (string featureName in loadFeaturesQuery)
			{
				FeatureInitializedHandler handler = OnFeatureLoaded;
				CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(featureName, handler);
			}
		}

		void OnFeatureLoaded(Feature feature, string name, bool successful)
		{
			// Computed before the removals below, because after them the required list no longer
			// holds the name.
			bool requiredFeatureFailed = !successful && requiredFeaturesPending.Contains(name);
			allFeaturesPending.Remove(name);
			requiredFeaturesPending.Remove(name);
			FeatureInitializedHandler handler = OnFeatureLoaded;
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(name, handler);

			if (requiredFeatureFailed)
			{
				FeaturesFailedToLoad();
				return;
			}

			// Every pending feature has reported and no required one failed.
			if (allFeaturesPending.Count == 0)
			{
				ascLogger.Log.Info("All features have been loaded for screen - " + objectName);
				FeaturesLoaded();
				return;
			}

			// For example, take all = [a, b, c] and required = [a]. If a loads first, all becomes
			// [b, c] and required becomes empty, so loaded is raised while b and c are still
			// pending. If b loads first, required still holds a, which is still in all, so the
			// code waits.
			int numRequiredFeatures = requiredFeaturesPending.Count;
			// if required is zero, we're done loading all the features
			if (numRequiredFeatures == 0)
			{
				ascLogger.Log.Info("All required features have been loaded for screen - " + objectName);
				FeaturesLoaded();
			}
			else
			{
				// A required name that is not in the all list never got a handler from
				// LoadFeatures and so can never report; if every remaining required name is like
				// that, failure is raised.
				bool findRequired = false;
				foreach ( string featureToConsider in requiredFeaturesPending )
				{
					if ( allFeaturesPending.Contains( featureToConsider ) )
					{
						findRequired = true;
						break;
					}
				}

				if ( !findRequired )
				{
					FeaturesFailedToLoad();
				}
				else
				{
					ascLogger.Log.Info(numRequiredFeatures + " required features are not loaded for screen - " + objectName);
				}
			}

		}

		void FeaturesLoaded()
		{
			ascLogger.Log.Info(objectName + " FeaturesLoaded - allNames: " + allFeaturesPending.CTDebugString());
			ascLogger.Log.Info(objectName + " FeaturesLoaded - requiredNames: " + requiredFeaturesPending.CTDebugString());
			if (OnFeaturesLoaded != null)
			{
				OnFeaturesLoaded(objectName);
				// Cleared after the call so later results can't raise it again, and any handlers
				// still registered are removed.
				OnFeaturesLoaded = null;
				RemoveAllInitializationHandlers();
			}

			// Removes this component whether or not anyone listened; Destroy takes effect at the
			// end of the frame.
			Destroy(this);
		}

		void FeaturesFailedToLoad()
		{
			// Kept in a local so that the delegate tested is the same one that is invoked and then
			// subtracted.
			OnFeatureFailedToLoadHandler featureLoadFailedHandler = OnFeaturesFailedToLoad;
			if (featureLoadFailedHandler != null)
			{
				featureLoadFailedHandler(objectName);
				// Subtracting the captured delegate list leaves only the listeners that were added
				// during the call.
				OnFeaturesFailedToLoad -= featureLoadFailedHandler; // Remove further event listeners
				RemoveAllInitializationHandlers();
			}
		}
		#endregion
	}
}
