/*
 * Tracks an offer wall marketing banner: clicks are reported through TrackPopupClicked, and
 * dismissing reports a close before closing the banner.
 */
using Wellezo.Casino.Analytics;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Popups
{
    public class TrialPayBanner : BannerPopup
    {
        /// <summary>
        /// Counter, kingdom and class stay fixed; only the genus below changes per event.
        /// </summary>
        private const string ZtrackCounterFlow = "flow";
        private const string ZtrackKingdomMarketingBanner = "marketing_banner";
        private const string ZtrackClassOfferWall = "offer_wall";
        private const string ZtrackGenusView = "view";
        private const string ZtrackGenusClose = "close";
        private const string ZtrackGenusClick = "click";

        /// <summary>
        /// Manual ZTrack
        /// </summary>
        public void TrackPopupClicked()
        {
            TrackAction(ZtrackGenusClick);
        }

        /// <summary>
        /// Just closes popup. No shut down features
        /// </summary>
        public override void DismissButtonClicked()
        {
            TrackAction(ZtrackGenusClose);

            DismissPopup();
        }

        private void TrackAction(string action)
        {
            // Each event carries the banner's current title text as its last field, so the title
            // label must be set before tracking.
            Service.Get<ZTrackTracker>().TrackEvent(ZtrackCounterFlow, ZtrackKingdomMarketingBanner, 
                ZtrackClassOfferWall, action, titleLabel.text);
        }
    }
}
