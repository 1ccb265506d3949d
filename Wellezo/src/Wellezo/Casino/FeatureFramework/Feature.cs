/*
 * Base of every feature. Initialize adds the caller's handler, refuses a second start while one is
 * running, starts a timer and calls the subclass's Init. The subclass ends by calling
 * FinishInitialization, directly or after a FeatureTimingManager delay. Finishing logs the elapsed
 * time, clears isInitializing and notifies the handlers, then sets isInitialized on success or
 * disposes the feature on failure. Finally it drops the handlers, so each hears one outcome.
 */
namespace Wellezo.Casino.FeatureFramework
{
    using System;
    using System.Runtime.CompilerServices;
    using Wellezo.Casino.Performance;
    using Wellezo.Core.Util;
    using Wellezo.Casino.Utility;

    public abstract partial class Feature : IDisposable, IFeatureMetadata
    {
        public const string ChannelName = "Feature";

        protected abstract void Init();

        protected Feature()
        {
        }

        public event FeatureInitializedHandler FeatureInitialized;

        /// <summary>
        /// Whether the screen that waits on this feature stops loading when the feature fails.
        /// </summary>
        public bool RequiredToLoad;

        /// <summary>
        /// The data the feature was set up with, where it has any.
        /// </summary>
        public JSONDictionary attributes { get; protected set; }

        public bool isInitialized
        {
            get;
            protected set;
        }

        /// <summary>
        /// The name of the feature's [CasinoFeature] attribute, else its class name.
        /// </summary>
        public string name
        {
            get
            {
                // Looked up by reflection once and then cached.
                if (this.cachedName == null)
                {
                    this.cachedName = GetFeatureName(this.GetType());
                }
                return this.cachedName;
            }
        }

        public static string GetFeatureName(Type type)
        {
            object[] attributes = type.GetCustomAttributes(typeof(CasinoFeatureAttribute), false);
            // Only the first attribute's name is used; a class with several attributes, such as
            // SmartfoxChat with its three variants, gives them all one name.
            return attributes.Length > 0 ? ((CasinoFeatureAttribute) attributes[0]).name : type.Name;
        }

        public void Initialize(FeatureInitializedHandler handler)
        {
            // The handler is added even while a start is already running, so it hears that run's
            // outcome.
            if (handler != null)
            {
                this.FeatureInitialized += handler;
            }
            if (this.isInitializing)
            {
                Log.Info(string.Format("Attempted to initialize {0} while already trying to initializing", this.name));
            }
            else
            {
                // LogTimer clears the timer, so only the first finish of a run logs a time.
                this.featureTimer = ManualMarker.Create(null);
                this.isInitializing = true;
                this.Init();
            }
        }

        protected void FinishInitialization(bool successful)
        {
            bool wait = false;
            this.FinishInitialization(successful, wait);
        }

        protected void FinishInitialization(bool successful, bool wait)
        {
            // With wait, the same four steps run later as a FeatureTimingManager event tagged with
            // the feature name; without it they run now.
            if (wait)
            {
                FeatureTimingEvent item = new FeatureTimingEvent {
                    callback = () =>
                    {
                        this.LogTimer();
                        this.isInitializing = false;
                        this.NotifyFeatureInitialized(successful);
                        // Cleared after notifying, so a later Initialize does not call this run's
                        // handlers again.
                        this.FeatureInitialized = null;
                    },
                    featureName = this.name
                };
                FeatureTimingManager.instance.AddTimingEvent(item);
            }
            else
            {
                this.LogTimer();
                this.isInitializing = false;
                this.NotifyFeatureInitialized(successful);
                this.FeatureInitialized = null;
            }
        }

        private void LogTimer()
        {
            if (this.featureTimer != null)
            {
                this.featureTimer.End(null);
                this.featureTimerElapsedTime = (long) this.featureTimer.MarkerData.ellapsedMilliseconds;
                Logger.Log("", ChannelName, Logger.Level.LOG, this.name, " initialized in ", this.featureTimerElapsedTime, "ms");
                this.featureTimer = null;
            }
        }

        private void NotifyFeatureInitialized(bool successful)
        {
            // Handlers run before isInitialized changes, so a handler that checks it sees false;
            // FeatureRegistry's MonitorFeatureInstance allows for this.
            if (this.FeatureInitialized != null)
            {
                this.FeatureInitialized(this, this.name, successful);
            }
            if (successful)
            {
                this.isInitialized = true;
            }
            else
            {
                // A failed feature disposes itself, which for AjaxFeature cancels its request.
                this.Dispose();
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        private ManualMarker featureTimer;
        protected long featureTimerElapsedTime;
        private string cachedName;
        /// <summary>
        /// Initialize sets it and FinishInitialization clears it; FeatureRegistry reads it to tell
        /// a pending feature from a failed one.
        /// </summary>
        internal bool isInitializing;
    }
}
