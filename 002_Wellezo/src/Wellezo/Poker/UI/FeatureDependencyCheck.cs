/*
 * Checks a dependency on the feature named in featureName, with checkType choosing how that
 * feature is obtained, and keeps whether its initialization has finished and whether it succeeded.
 */
using UnityEngine;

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

		public override void Awake()
		{
		}

		public void OnDestroy()
		{
		}

		private void OnFeatureInitialized(Feature feature, string name, bool successful)
		{
		}
	}
}
