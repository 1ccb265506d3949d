/*
 * Declares the TrialPay feature, registered as "feature.UnifiedClient.TrialPay" with the
 * "TrialPay" channel. It holds the lever names for eligibility, grant, reason, vendor identifier
 * and vendor currency and the "OfferWall" destination, along with entry points for showing the
 * offer wall from the buy page or a given source, logging offer-wall and buy-page views, showing
 * the lobby grant, handling the loaded dialog, and adding, removing and answering its
 * destinations.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker;

namespace Wellezo.Poker.Features.TrialPay
{
    [CasinoFeature(Name)]
    public class TrialPay : InstantFeature
    {
        public const string Channel = "TrialPay";
        public const string Name = "feature.UnifiedClient.TrialPay";
        public const string EligibleLever = "trialpay.eligible";
        public const string GrantLever = "trialpay.grant";
        public const string ReasonLever = "trialpay.reason";
        public const string VendorIdentifierLever = "trialpay.vic";
        public const string VendorCurrencyLever = "trialpay.vicCur";

        private const string OfferWallDestination = "OfferWall";

        protected override void Init()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        public void ShowOfferWallFromBuyPage()
        {
        }

        public void LogOfferWallView(string family)
        {
        }

        public void LogBuyPageView()
        {
        }

        public void ShowLobbyGrant()
        {
        }

        public void TrialPayDialogLoaded(UnityEngine.GameObject popup)
        {
        }

        private void ShowOfferWall(string source)
        {
        }

        private void AddTrialpayDestinations()
        {
        }

        private void RemoveTrialpayDestinations()
        {
        }

        private void OnTrialPayDestination(string destination, object data)
        {
        }
    }
}
