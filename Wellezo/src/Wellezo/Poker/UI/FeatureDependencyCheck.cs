/*
 * Checks a dependency on the feature named in featureName, with checkType choosing how that
 * feature is obtained, and keeps whether its initialization has finished and whether it succeeded.
 */
using System.Collections;

using UnityEngine;

using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;


namespace Wellezo.Poker.UI
{
	public class FeatureDependencyCheck : DependencyCheck
	{
		/// <summary>
		/// Chooses how the feature is obtained for this check.
		/// </summary>
		public enum FeatureCheckType
		{
			GetOrInitialize,
			LoadedOnly,
			ForceNew
		}

		public string featureName;

		public FeatureDependencyCheck.FeatureCheckType checkType;

		private bool featureInitialized;

		private bool initializationSuccessful;

		protected override bool wasSuccessful
		{
			get
			{
				return initializationSuccessful;
			}
		}

		public override void Awake()
		{
			featureInitialized = false;
			initializationSuccessful = false;
			base.Awake();
		}

		public void OnDestroy()
		{
			if (CasinoApp.Instance != null)
			{
				CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(featureName, OnFeatureInitialized);
			}
		}

		protected override IEnumerator CheckDependency()
		{
			FeatureRegistry features = CasinoApp.Instance.features;
			if (checkType == FeatureCheckType.LoadedOnly)
			{
				// Only a feature already loaded counts; none is requested.
				Feature feature = features.GetFeature(featureName);
				OnFeatureInitialized(feature, featureName, feature != null && feature.isInitialized);
			}
			else
			{
				if (checkType == FeatureCheckType.ForceNew)
				{
					features.ResetFeature(featureName);
				}
				features.Request(featureName, OnFeatureInitialized);
			}
			while (!featureInitialized)
			{
				yield return null;
			}
		}

		private void OnFeatureInitialized(Feature feature, string name, bool successful)
		{
			initializationSuccessful = successful;
			featureInitialized = true;
		}
	}
}
