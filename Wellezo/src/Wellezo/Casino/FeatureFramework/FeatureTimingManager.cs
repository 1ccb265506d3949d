namespace Wellezo.Casino.FeatureFramework
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// A feature's deferred completion: the callback that finishes its initialization.
    /// </summary>
    public class FeatureTimingEvent
    {
        public Action callback;
        public string featureName;
    }

    /// <summary>
    /// Runs the deferred feature completions that Feature.FinishInitialization(successful, true)
    /// hands it, one a frame, in the order they came.
    /// </summary>
    public class FeatureTimingManager : MonoBehaviour
    {
        private static FeatureTimingManager internalInstance;

        private Queue<FeatureTimingEvent> timingEvents = new Queue<FeatureTimingEvent>();

        public static FeatureTimingManager instance
        {
            get
            {
                if (internalInstance == null)
                {
                    GameObject host = new GameObject("FeatureTimingManager");
                    DontDestroyOnLoad(host);
                    internalInstance = host.AddComponent<FeatureTimingManager>();
                }
                return internalInstance;
            }
        }

        public void AddTimingEvent(FeatureTimingEvent timingEvent)
        {
            this.timingEvents.Enqueue(timingEvent);
        }

        private void Update()
        {
            if (this.timingEvents.Count > 0)
            {
                this.timingEvents.Dequeue().callback();
            }
        }
    }
}
