/*
 * Registers a feature named FeatureSubscription. Every one of its methods has an empty body, so
 * calling initialization, disposal, subscribing, unsubscribing or the lever and request handlers
 * changes no state and sends no request.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Player;

namespace Wellezo.Poker.Features.FeatureSubscription {
    [CasinoFeature("FeatureSubscription")]
    public class FeatureSubscription : Feature {

        public const string Name = "FeatureSubscription";

        private const string PrivateChatLeverName = "feature.UnifiedClient.PrivateChat";

        protected override void Init()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// params lets callers pass any number of feature names, including none.
        /// </summary>
        public void SubscribeToFeature(bool applyGlobally, params string[] featureNames)
        {
        }

        public void UnsubscribeFromFeature(bool applyGlobally, params string[] featureNames)
        {
        }

        private void OnLeversLoaded()
        {
        }

        private void SendFeatureSubscriptionRequest(string[] enabledFeatures, string[] disabledFeatures, bool applyGlobally)
        {
        }

        private void HandleFeatureSubscriptionFailure(AjaxResponse response)
        {
        }
    }
}
