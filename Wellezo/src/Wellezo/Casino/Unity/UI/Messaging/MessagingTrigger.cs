using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Unity.Playmaker;

namespace Wellezo.Casino.Unity.UI.Messaging {
    /// <summary>
    /// Defines triggers for messaging campaigns.
    /// </summary>
    public class MessagingTrigger {
        public enum TriggerType {
            AuthenticationComplete,
            SceneTransition,
            RealTimeEvent
        }
        
        /// <summary>
        /// The default value for the transition scene property.  
        /// Means any transition should cause an automation event.
        /// </summary>
        public const string DefaultTransitionScene = "any";
        /// <summary>
        /// The default value for the real time event property.
        /// </summary>
        public const string DefaultRealTimeEvent = "none";
        /// <summary>
        /// The default value for the throttling key.
        /// </summary>
        public const string DefaultThrottlingKey = "feature.simpleMessaging.defaultThrottleKey";

        private const string TriggerReasonKey = "reason";
        private const string OriginSceneKey = "originScene";
        private const string DestinationSceneKey = "destinationScene";
        private const string RealTimeEventKey = "eventName";
        private const string TriggerCountKey = "totalAttempts";
        private const string ExtraDataKey = "extraData";
        private const string FirstTimeUserLocalStorageKey = "ftueProgressKey";
        private const string ExtraDataNewInstallKey = "newInstall";

        private const string BasePrefixForTriggerCount = "MessagingTrigger.Count.";
        private const string TransitionPrefixForTriggerCount = ".To.";
        private const string RealTimeEventPrefixForTriggerCount = ".From.";
        
        private const string SessionCountKey = "session";
        private const string ScreenLoadCountKey = "screenLoad";

        /// <summary>
        /// The trigger type.
        /// </summary>
        public TriggerType triggerType;

        /// <summary>
        /// The throttling key.
        /// </summary>
        public string throttlingKey;

        /// <summary>
        /// The scene we are transitioning from.
        /// </summary>
        public string originScene;

        /// <summary>
        /// The destination scene we are transitioning to.
        /// </summary>
        public string destinationScene;

        /// <summary>
        /// The event name received from a HTTP/HTTPS connection to the Real Time Event Bus.
        /// </summary>
        public string realTimeEventName;

        private string baseTriggerCountKey;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="triggerType">The type of trigger we are creating.</param>
        public MessagingTrigger(TriggerType triggerType) : this() {
            this.triggerType = triggerType;
            this.baseTriggerCountKey = BasePrefixForTriggerCount + triggerType;
        }

        private MessagingTrigger() {
            this.throttlingKey = DefaultThrottlingKey;
            this.originScene = DefaultTransitionScene;
            this.destinationScene = DefaultTransitionScene;
            this.realTimeEventName = DefaultRealTimeEvent;
        }

        /// <summary>
        /// The trigger as the messaging request sends it: the reason, the scenes or event, and how often it fired.
        /// </summary>
        public Dictionary<string, object> ToDictionary() {
            return new Dictionary<string, object> {
                { TriggerReasonKey, this.triggerType.ToString() },
                { OriginSceneKey, this.originScene },
                { DestinationSceneKey, this.destinationScene },
                { RealTimeEventKey, this.realTimeEventName },
                { TriggerCountKey, PlayerPrefs.GetInt(this.CountKey(), 0) },
            };
        }

        private string CountKey() {
            switch (this.triggerType) {
                case TriggerType.SceneTransition:
                    return this.baseTriggerCountKey + TransitionPrefixForTriggerCount + this.destinationScene;
                case TriggerType.RealTimeEvent:
                    return this.baseTriggerCountKey + RealTimeEventPrefixForTriggerCount + this.realTimeEventName;
                default:
                    return this.baseTriggerCountKey + "." + SessionCountKey;
            }
        }

        /// <summary>
        /// Increase the total number of times this event has fired.
        /// </summary>
        public void IncrementTotalAttempts() {
            string key = this.CountKey();
            PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
        }
    }
}
