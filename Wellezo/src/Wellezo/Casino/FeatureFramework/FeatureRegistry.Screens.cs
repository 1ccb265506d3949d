namespace Wellezo.Casino.FeatureFramework
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// What a screen asks of the registry while it loads: the features the levers name for it, whether
    /// one is ready, and word when a requested one finishes initializing.
    /// </summary>
    public partial class FeatureRegistry
    {
        public const string ScreenFeaturesKeyFormat = "feature.UnifiedClient.{0}.features";
        public const string ScreenRequiredFeaturesKeyFormat = "feature.UnifiedClient.{0}.requiredFeatures";

        public bool IsFeatureInitialized(string name)
        {
            Feature feature = this.GetFeature(name);
            return feature != null && feature.isInitialized;
        }

        /// <summary>
        /// Adds a handler that hears when a feature that has been requested finishes initializing;
        /// false when the feature has not been requested.
        /// </summary>
        public bool OnRequestedFeatureInitialized(string name, FeatureInitializedHandler handler)
        {
            if (!this.instanceCache.ContainsKey(name))
            {
                return false;
            }
            FeatureInitializedHandler existingHandler;
            this.events.TryGetValue(name + "_delegate", out existingHandler);
            this.events[name + "_delegate"] = (FeatureInitializedHandler) Delegate.Combine(existingHandler, handler);
            return true;
        }

        public List<string> GetFeatureNamesForScreen(string screenName)
        {
            return this.ScreenFeatureNames(ScreenFeaturesKeyFormat, screenName);
        }

        public List<string> GetRequiredFeaturesForScreen(string screenName)
        {
            return this.ScreenFeatureNames(ScreenRequiredFeaturesKeyFormat, screenName);
        }

        private List<string> ScreenFeatureNames(string keyFormat, string screenName)
        {
            List<string> names = new List<string>();
            IList leverValue = this.GetConfigLeverValue<IList>(string.Format(keyFormat, screenName), null);
            if (leverValue != null)
            {
                foreach (object name in leverValue)
                {
                    names.Add(name.ToString());
                }
            }
            return names;
        }
    }
}
