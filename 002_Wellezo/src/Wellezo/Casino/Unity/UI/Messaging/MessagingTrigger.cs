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
        public MessagingTrigger(TriggerType triggerType) {
        }

        private MessagingTrigger() {
        }

        /// <summary>
        /// Increase the total number of times this event has fired.
        /// </summary>
        public void IncrementTotalAttempts() {
        }
    }
}
