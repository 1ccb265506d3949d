using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Player;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using System.Runtime.CompilerServices;

namespace Wellezo.Poker.Features.DailyDrip {
    [CasinoFeature("DailyDrip")]
    public class DailyDripFeature : InstantFeature {

        public const string Name = "DailyDrip";

        private const string FirstViewKey = "first_view";

        private const string ErrorKey = "err";

        private const string VariantKey = "variant";

        private const string TotalChipsKey = "total_chips";

        private const string EligibleKey = "eligible";

        private const string AwardedKey = "awarded";

        private const string PrePurchaseKey = "preMult";

        private const string PostPurchaseKey = "postMult";

        private const string Free1KChips = "free_1k_chips";

        private string purchaseId = null;

        //Events
        public event DailyDripUpdatedHandler DailyDripUpdated;

        //Public Accessors
        public bool firstView {
            private set;
            get;
        }

        public int err {
            private set;
            get;
        }

        public long totalChips {
            private set;
            get;
        }

        public string variant {
            private set;
            get;
        }

        public bool eligible {
            private set;
            get;
        }

        public bool awarded {
            private set;
            get;
        }

        public int preMult {
            private set;
            get;
        }

        public int postMult {
            private set;
            get;
        }

        public string variantPrefabName {
            private set;
            get;
        }


        public void InitFromUserDictionary(CheckableDictionary dictionary)
        {
        }

        public void ClaimDailyDrip(bool purchased)
        {
        }

        public void ClaimDailyDripWithPurchase(string purchaseId)
        {
        }

        private void HandleDailyDripClaimRequestFailure(EPResponse response)
        {
        }

        private void HandleDailyDripClaimRequestSuccess(EPResponse response)
        {
        }

        private void TrackClaimAfterPurchase(string purchaseId, string status)
        {
        }

        //Events
        public delegate void DailyDripUpdatedHandler(DailyDripFeature dailyDripFeature);
    }
}
