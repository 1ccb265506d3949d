using UnityEngine;
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// This will never be used in release code it is primarily for debugging. It simply enables and
	/// disables  things depending on wether the feature is initialized or not.
	/// </summary>
	public class FeatureInitializationChecker : Behavior
	{
		[HideInInspector]
		public List<EventDelegate> OnFeatureInitializationFailed;

		[HideInInspector]
		public List<EventDelegate> OnFeatureInitializationSucceeded;

		[HideInInspector]
		public string featureName;
		public bool allowFeatureRequest = false;

		/// <summary>
		/// Start this instance.
		/// </summary>
		public void Start()
		{
			if ( !string.IsNullOrEmpty(featureName) )
			{
				Feature feature = CasinoApp.Instance.features.GetFeature(featureName);
				if ( feature != null )
				{
					if ( !feature.isInitialized )
					{
						feature.FeatureInitialized += OnFeatureLoaded;
						if ( allowFeatureRequest )
						{
							feature.Initialize(null);
						}
					}
					else
					{
						OnFeatureLoaded(feature, featureName, feature.isInitialized);
					}
				}
			}
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		private void OnDestroy()
		{
			if ( !string.IsNullOrEmpty(featureName) )
			{
				Feature feature = CasinoApp.Instance.features.GetFeature(featureName);
				if ( feature != null )
				{
					feature.FeatureInitialized -= OnFeatureLoaded;
				}
			}
		}

		/// <summary>
		/// Raises the feature loaded event.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void OnFeatureLoaded(Feature feature, string name, bool successful)
		{
			if (feature.RequiredToLoad && !successful)
			{
				//if a feature is marked as required and is not successful then hide the normal modal
				ModalWindow.instance.HideImmediate();
			}

			if ( gameObject != null )
			{
				if ( !successful )
				{
					EventDelegate.Execute(OnFeatureInitializationFailed);
				}
				else
				{
					EventDelegate.Execute(OnFeatureInitializationSucceeded);
				}
			}
		}
		
		/// <summary>
		/// Disable the Game Object.
		/// </summary>
		public void DisableGameObject()
		{
			NGUITools.SetActive(gameObject, false);
		}
		
		/// <summary>
		/// Enable the Game Object.
		/// </summary>
		public void EnableGameObject()
		{
			NGUITools.SetActive(gameObject, true);
		}
	}
}
