/*
 * A button behaviour tied to a TrialPay feature. It keeps the feature object and an NGUI
 * UIImageButton, has handlers for release and for viewing, and has a callback with the feature
 * framework's (feature, name, success) load signature.
 */
namespace Wellezo.Poker.UI.Payments
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Tracking;
    using Wellezo.Casino.Unity;
    using Wellezo.Poker.Features.TrialPay;

    public class TrialPayButton : Behavior
    {
        public TrialPay trialPay;
        private UIImageButton button;

        public TrialPayButton()
        {
        }

        public void Start()
        {
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// Has the same signature as the callbacks passed to features.Request, for example by
        /// LobbyIdleTimer.
        /// </summary>
        public void TrialPayCompletedLoading(Feature feature, string name, bool successful)
        {
        }

        private void TrackTrialPayButtonView()
        {
        }

        public void OnPress(bool isDown)
        {
        }
    }
}
