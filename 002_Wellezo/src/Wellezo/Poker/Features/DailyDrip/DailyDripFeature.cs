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
            this.firstView = dictionary.GetValueOrDefault(FirstViewKey, this.firstView);
            this.err = dictionary.GetValueOrDefault(ErrorKey, 0);
            this.variant = dictionary.GetValueOrDefault(VariantKey, this.variant);
            this.totalChips = dictionary.GetValueOrDefault(TotalChipsKey, this.totalChips);
            this.eligible = dictionary.GetValueOrDefault(EligibleKey, this.eligible);
            this.awarded = dictionary.GetValueOrDefault(AwardedKey, this.awarded);
            this.preMult = dictionary.GetValueOrDefault(PrePurchaseKey, this.preMult);
            this.postMult = dictionary.GetValueOrDefault(PostPurchaseKey, this.postMult);
            if (this.DailyDripUpdated != null)
            {
                this.DailyDripUpdated(this);
            }
        }

        public void ClaimDailyDrip(bool purchased)
        {
            new DailyDripClaimRequest(purchased).Send(null, this.HandleDailyDripClaimRequestSuccess, this.HandleDailyDripClaimRequestFailure);
        }

        public void ClaimDailyDripWithPurchase(string purchaseId)
        {
            this.purchaseId = purchaseId;
            this.ClaimDailyDrip(true);
        }

        private void HandleDailyDripClaimRequestFailure(EPResponse response)
        {
            if (this.purchaseId != null)
            {
                this.TrackClaimAfterPurchase(this.purchaseId, "failure");
                this.purchaseId = null;
            }
            this.err = response.errorCode;
            if (this.DailyDripUpdated != null)
            {
                this.DailyDripUpdated(this);
            }
        }

        private void HandleDailyDripClaimRequestSuccess(EPResponse response)
        {
            if (this.purchaseId != null)
            {
                this.TrackClaimAfterPurchase(this.purchaseId, "success");
                this.purchaseId = null;
            }
            this.InitFromUserDictionary(response.payload);
        }

        private void TrackClaimAfterPurchase(string purchaseId, string status)
        {
        }

        //Events
        public delegate void DailyDripUpdatedHandler(DailyDripFeature dailyDripFeature);
    }
}
