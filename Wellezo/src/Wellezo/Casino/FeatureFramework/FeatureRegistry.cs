/*
 * Registry that creates, caches and hands out features. AddClass files each class by app label,
 * feature name and variant. Request<T> creates the feature or reuses the cached one, and keeps the
 * callers' handlers combined in events under the key name + "_delegate" until
 * FeatureCompletedLoading fires and removes them, once per load. Request(string) picks the class
 * from the experiment's variant and calls Request<T> by reflection. RefreshFeatures notifies
 * refresh listeners once, and a second later may stop pending loads.
 */
namespace Wellezo.Casino.FeatureFramework
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using Wellezo.Casino.Platform;

    public partial class FeatureRegistry : ClassRegistry<Feature, CasinoFeatureAttribute>
    {
        private Dictionary<string, Dictionary<string, FeatureVariantSet>> featureMap;
        private Dictionary<string, FeatureInitializedHandler> events;
        public const string LogChannel = "FeatureRegistry";

        public event FeaturesRefreshedHandler featuresRefreshed;

        public FeatureRegistry()
        {
        }

        /// <summary>
        /// A null handler makes the whole call do nothing; the feature is not even created.
        /// </summary>
        public void Request<T>(string name, FeatureInitializedHandler handler, bool forceNew = false) where T: Feature
        {
            if (handler != null)
            {
                FeatureInitializedHandler existingHandler;
                if (!this.events.TryGetValue(name + "_delegate", out existingHandler))
                {
                    existingHandler = null;
                }
                // A handler already waiting for this name is not added again, so it is called
                // once; two delegates match when their target and method are the same.
                if (existingHandler == null || Array.IndexOf(existingHandler.GetInvocationList(), handler) < 0)
                {
                    if (forceNew || !this.instanceCache.ContainsKey(name))
                    {
                        // forceNew removes the cached entry before a fresh instance is created.
                        if (forceNew && this.instanceCache.ContainsKey(name))
                        {
                            base.instanceCache.Remove(name);
                        }
                        this.events[name + "_delegate"] = (FeatureInitializedHandler) Delegate.Combine(existingHandler, handler);
                        object[] activationArgs = new object[] { name };
                        Feature feature = base.Create<T>(activationArgs);
                        // The feature reports only to the registry; FeatureCompletedLoading passes
                        // the result on to every handler combined above.
                        feature.Initialize(new FeatureInitializedHandler(this.FeatureCompletedLoading));
                    }
                    else
                    {
                        Feature cachedInstance = base.GetCachedInstance(name);
                        if (cachedInstance.isInitialized)
                        {
                            // An initialized instance answers at once, inside this call, and the
                            // handler is not stored.
                            handler(cachedInstance, name, true);
                        }
                        else
                        {
                            this.events[name + "_delegate"] = (FeatureInitializedHandler) Delegate.Combine(existingHandler, handler);
                            // Each such request starts its own monitor; the first to finish fires
                            // and removes the handlers, and later ones find no entry.
                            base.StartCoroutine(this.MonitorFeatureInstance(cachedInstance, name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requests a feature by name alone: the class registered under that name, in the variant
        /// the experiments give it (else the default one). An unknown name reports failure.
        /// </summary>
        public void Request(string name, FeatureInitializedHandler handler)
        {
            Type type = null;
            foreach (Dictionary<string, FeatureVariantSet> features in this.featureMap.Values)
            {
                FeatureVariantSet set;
                // The first app map enumerated that knows the name decides the class. The variant
                // comes from the experiments and falls back to variant 0; for example, slots [A,
                // null, C] with variant 1 give A.
                if (type == null && features.TryGetValue(name, out set))
                {
                    type = set.GetVariant(CasinoApp.Instance.experiments.GetVariant(name));
                }
            }
            if (type == null)
            {
                if (handler != null)
                {
                    // An unknown name fails at once, with a null feature.
                    handler(null, name, false);
                }
                return;
            }
            MethodInfo request = typeof(FeatureRegistry).GetMethod("Request", new Type[] { typeof(string), typeof(FeatureInitializedHandler), typeof(bool) });
            // Calls the generic overload with the runtime type and forceNew false.
            request.MakeGenericMethod(type).Invoke(this, new object[] { name, handler, false });
        }

        public Feature GetFeature(string name)
        {
            return base.GetCachedInstance(name);
        }

        public T GetFeature<T>() where T : Feature
        {
            return this.GetFeature(Feature.GetFeatureName(typeof(T))) as T;
        }

        public T GetFeature<T>(string name) where T : Feature
        {
            return this.GetFeature(name) as T;
        }

        /// <summary>
        /// Requests T under its feature name; the handler hears of it only when the predicate, if
        /// any, accepts the feature. Without a predicate the handler itself waits, so that
        /// RemoveInitializationHandlerForFeature takes it out.
        /// </summary>
        public void GetFeatureSafe<T>(FeatureInitializedHandler handler, Func<T, bool> predicate = null) where T : Feature
        {
            // With a predicate, each call wraps the handler in a new delegate, so the duplicate
            // check in Request<T> never matches it and repeated calls each add one. The wrapper
            // also stays silent about any outcome, failure included, that the predicate rejects.
            this.Request<T>(Feature.GetFeatureName(typeof(T)), predicate == null ? handler : delegate(Feature feature, string name, bool successful)
            {
                if (predicate(feature as T))
                {
                    handler(feature, name, successful);
                }
            });
        }

        public T GetConfigLeverValue<T>(string key, T defaultValue)
        {
            // Reads the lever straight from CasinoApp.Instance.levers, where GetLevers stores
            // them.
            return CasinoApp.Instance.levers.Get(key, defaultValue);
        }

        public void RemoveInitializationHandlerForFeature(string featureName, FeatureInitializedHandler handler)
        {
            FeatureInitializedHandler existingHandler;
            if (this.events.TryGetValue(featureName + "_delegate", out existingHandler))
            {
                // Delegate.Remove takes out the last occurrence. Removing the only one leaves a
                // null entry, which both FeatureCompletedLoading and Request<T> accept.
                existingHandler = (FeatureInitializedHandler) Delegate.Remove(existingHandler, handler);
                this.events[featureName + "_delegate"] = existingHandler;
            }
        }

        public void ResetFeature(string featureName)
        {
            if (this.instanceCache.ContainsKey(featureName))
            {
                // Disposes through IFeatureMetadata, which Feature implements, then forgets the
                // instance so the next Request<T> creates a new one.
                IFeatureMetadata metadata = this.instanceCache[featureName] as IFeatureMetadata;
                if (metadata != null)
                {
                    metadata.Dispose();
                }
                this.instanceCache.Remove(featureName);
            }
        }

        public void RefreshFeatures(FeatureRefreshReason reason)
        {
            if (this.featuresRefreshed != null)
            {
                // Listeners are detached before they are called, so each hears only this refresh;
                // one that subscribes again from its callback waits for the next.
                FeaturesRefreshedHandler featuresRefreshed = this.featuresRefreshed;
                this.featuresRefreshed = (FeaturesRefreshedHandler) Delegate.RemoveAll(this.featuresRefreshed, featuresRefreshed);
                featuresRefreshed(reason);
            }
            // One second later, any reason other than Login or Logout stops the registry's
            // coroutines, MonitorFeatureInstance waits included, and drops every pending handler.
            base.StartCoroutine(this.DelayedFeatureFunction(1f, reason, new Action<FeatureRefreshReason>(this.DestroyOnFeaturesRefresh)));
        }

        private void DestroyOnFeaturesRefresh(FeatureRefreshReason reason)
        {
            if ((reason != FeatureRefreshReason.Login) && (reason != FeatureRefreshReason.Logout))
            {
                base.StopAllCoroutines();
                this.events.Clear();
            }
        }

        public override void ClearInstanceCache()
        {
            // Empties the cache without disposing the instances, unlike ResetFeature.
            base.instanceCache.Clear();
        }

        protected override void Init()
        {
            this.featureMap = new Dictionary<string, Dictionary<string, FeatureVariantSet>>();
            this.events = new Dictionary<string, FeatureInitializedHandler>();
        }

        protected override void AddClass(Type type, CasinoFeatureAttribute featureAttribute)
        {
            Dictionary<string, FeatureVariantSet> dictionary;
            FeatureVariantSet set;
            // Both map levels are created on first use; a second class for the same app, name and
            // variant replaces the first in SetVariant.
            if (!this.featureMap.TryGetValue(featureAttribute.appName, out dictionary))
            {
                dictionary = new Dictionary<string, FeatureVariantSet>();
                this.featureMap[featureAttribute.appName] = dictionary;
            }
            if (!dictionary.TryGetValue(featureAttribute.name, out set))
            {
                set = new FeatureVariantSet();
                dictionary[featureAttribute.name] = set;
            }
            set.SetVariant(featureAttribute.variant, type);
        }

        private void FeatureCompletedLoading(Feature feature, string name, bool successful)
        {
            FeatureInitializedHandler handler;
            if (this.events.TryGetValue(name + "_delegate", out handler))
            {
                // Taken out before the handlers run: a request that one of them makes waits for an answer of its own.
                this.events.Remove(name + "_delegate");
                if (handler != null)
                {
                    handler(feature, name, successful);
                }
            }
        }

        /// <summary>
        /// Waits a frame at least: a feature asked for while it tells its own handlers that it is done counts as
        /// initialized only once they have run.
        /// </summary>
        private IEnumerator MonitorFeatureInstance(Feature feature, string name)
        {
            // Stops once the feature has succeeded or has stopped initializing, which means it
            // failed; isInitialized then gives the result. Example: a feature that fails while
            // watched ends with both flags false, so its handlers hear failure.
            do
            {
                yield return null;
            }
            while (!feature.isInitialized && feature.isInitializing);
            this.FeatureCompletedLoading(feature, name, feature.isInitialized);
        }

        private IEnumerator DelayedFeatureFunction(float delay, FeatureRefreshReason reason, Action<FeatureRefreshReason> function)
        {
            // Waits in Unity's scaled time before calling the function.
            yield return new WaitForSeconds(delay);
            function(reason);
        }

        private class FeatureVariantSet
        {
            public FeatureVariantSet()
            {
                this.types = new ArrayList();
            }

            public void SetVariant(uint variant, Type type)
            {
                // Slots in between are padded with null. Example: on an empty set, SetVariant(2,
                // T) gives [null, null, T]; then SetVariant(0, U) fills slot 0, giving [U, null,
                // T].
                if (variant >= this.types.Count)
                {
                    while (variant > this.types.Count)
                    {
                        this.types.Add(null);
                    }
                    this.types.Add(type);
                }
                else
                {
                    this.types[(int) variant] = type;
                }
            }

            /// <summary>
            /// The class of the given variant, else the default (zero) variant's.
            /// </summary>
            public Type GetVariant(uint variant)
            {
                Type type = variant < this.types.Count ? (Type) this.types[(int) variant] : null;
                return type ?? (this.types.Count > 0 ? (Type) this.types[0] : null);
            }

            /// <summary>
            /// The index is the variant number; null marks a variant that no class claimed.
            /// </summary>
            private ArrayList types;
        }

        public delegate void FeaturesRefreshedHandler(FeatureRefreshReason reason);
    }
}
