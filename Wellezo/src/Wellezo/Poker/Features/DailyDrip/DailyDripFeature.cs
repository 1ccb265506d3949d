/*
 * Keeps the daily drip state and tells subscribers through DailyDripUpdated each time it changes.
 * The state comes first from the user's login data in Init and later from each claim answer. Both
 * go through InitFromUserDictionary, which merges: a missing key keeps the previous value, except
 * err, which falls back to 0. Claims send DailyDripClaimRequest. A successful claim feeds its
 * payload back into the same merge, and a failed one stores only the error code. purchaseId is set
 * just before a purchase claim and is cleared by whichever handler answers first.
 */
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Payments;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Player;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using System.Runtime.CompilerServices;

namespace Wellezo.Poker.Features.DailyDrip {
    [CasinoFeature("DailyDrip")]
    public class DailyDripFeature : InstantFeature {

        /// <summary>
        /// Also the key of the drip dictionary in the user data and the source name passed to
        /// onCompleted.
        /// </summary>
        public const string Name = "DailyDrip";

        private const string FirstViewKey = "first_view";

        private const string ErrorKey = "err";

        private const string VariantKey = "variant";

        private const string TotalChipsKey = "total_chips";

        private const string EligibleKey = "eligible";

        private const string AwardedKey = "awarded";

        /// <summary>
        /// The server key for the multiplier before collection, stored in preMult.
        /// </summary>
        private const string PrePurchaseKey = "preMult";

        /// <summary>
        /// The server key for the multiplier after collection, stored in postMult.
        /// </summary>
        private const string PostPurchaseKey = "postMult";

        private const string Free1KChips = "free_1k_chips";

        /// <summary>
        /// Non-null only between ClaimDailyDripWithPurchase and the answer to that claim; the first
        /// handler to run consumes it and sets it back to null.
        /// </summary>
        private string purchaseId = null;

        //Events
        public event DailyDripUpdatedHandler DailyDripUpdated;

        //Public Accessors
        public bool firstView {
            private set;
            get;
        }

        /// <summary>
        /// The claim error: set back to 0 by every merge without an err key, and set to the
        /// response's errorCode when a claim fails.
        /// </summary>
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


        /// <summary>
        /// The server sent the drip's state (its variant): the drip is offered.
        /// </summary>
        public bool Available {
            get { return this.variant != null; }
        }

        /// <summary>
        /// The drip's XP ramp: the XP multiplier in force before the drip is collected, or after (given in percent).
        /// </summary>
        public Feature Feature {
            // A new XPRampFeature is built on each get. The multiplier is given in percent, so a
            // preMult of 150 gives 1.5f before the drip is awarded; once awarded, postMult is used
            // instead.
            get { return this.Available ? new XPRampFeature((this.awarded ? this.postMult : this.preMult) / 100f) : null; }
        }

        /// <summary>
        /// Hands the feature to the handler once it is loaded, and again at each of its updates.
        /// </summary>
        public static void subscribe(DailyDripUpdatedHandler handler)
        {
            // The handler is attached only after a successful load, and it is called once at that
            // moment, so it does not wait for the first update.
            CasinoApp.Instance.features.Request<DailyDripFeature>(Name, delegate(Feature feature, string name, bool successful)
            {
                DailyDripFeature dailyDrip = feature as DailyDripFeature;
                if (successful && dailyDrip != null)
                {
                    dailyDrip.DailyDripUpdated += handler;
                    handler(dailyDrip);
                }
            });
        }

        public static void unsubscribe(DailyDripUpdatedHandler handler)
        {
            // Does nothing when there is no app instance or no loaded feature.
            DailyDripFeature dailyDrip = CasinoApp.Instance == null ? null : CasinoApp.Instance.features.GetFeature<DailyDripFeature>();
            if (dailyDrip != null)
            {
                dailyDrip.DailyDripUpdated -= handler;
            }
        }

        /// <summary>
        /// The state of the drip comes with the user's login data.
        /// </summary>
        protected override void Init()
        {
            // With no user, or user data that is not PokerUserData, nothing is read: variant stays
            // null and Available is false.
            PokerUserData userData = CasinoApp.Instance.user == null ? null : CasinoApp.Instance.user.userData as PokerUserData;
            CheckableDictionary dictionary = userData == null ? null : userData.GetDictionaryProperty(Name);
            if (dictionary != null)
            {
                this.InitFromUserDictionary(dictionary);
            }
            // Base initialization runs after the state has been read.
            base.Init();
        }

        public void InitFromUserDictionary(CheckableDictionary dictionary)
        {
            this.firstView = dictionary.GetValueOrDefault(FirstViewKey, this.firstView);
            // Unlike the other keys, a missing err does not keep the old value but becomes 0.
            this.err = dictionary.GetValueOrDefault(ErrorKey, 0);
            this.variant = dictionary.GetValueOrDefault(VariantKey, this.variant);
            this.totalChips = dictionary.GetValueOrDefault(TotalChipsKey, this.totalChips);
            this.eligible = dictionary.GetValueOrDefault(EligibleKey, this.eligible);
            this.awarded = dictionary.GetValueOrDefault(AwardedKey, this.awarded);
            this.preMult = dictionary.GetValueOrDefault(PrePurchaseKey, this.preMult);
            this.postMult = dictionary.GetValueOrDefault(PostPurchaseKey, this.postMult);
            // Raised on every merge, including the one from Init, whether or not any value
            // changed.
            if (this.DailyDripUpdated != null)
            {
                this.DailyDripUpdated(this);
            }
        }

        public void ClaimDailyDrip(bool purchased)
        {
            // purchased tells the server whether a purchase came with the claim; the answer goes
            // to the shared handlers.
            new DailyDripClaimRequest(purchased).Send(null, this.HandleDailyDripClaimRequestSuccess, this.HandleDailyDripClaimRequestFailure);
        }

        /// <summary>
        /// Collects the day's drip; once the server has awarded it, the handler hears the chips the user holds now.
        /// </summary>
        public void DailyDripPurchase(PurchaseManager.PurchaseCompletedHandler onCompleted)
        {
            // Claims without a purchase. The success handler merges the payload first, so awarded
            // and totalChips already hold the server's values when they are checked.
            new DailyDripClaimRequest(false).Send(null, delegate(EPResponse response)
            {
                this.HandleDailyDripClaimRequestSuccess(response);
                if (this.awarded && onCompleted != null)
                {
                    // The completion reports totalChips as the amount, with a quantity of 1; it is
                    // skipped when the server did not award the drip.
                    onCompleted(this.totalChips, 1, PurchaseableItem.ProductType.Chips, Name, null);
                }
            }, this.HandleDailyDripClaimRequestFailure);
        }

        public void ClaimDailyDripWithPurchase(string purchaseId)
        {
            // Stored before sending so that either handler can find it.
            this.purchaseId = purchaseId;
            this.ClaimDailyDrip(true);
        }

        private void HandleDailyDripClaimRequestFailure(EPResponse response)
        {
            // The claim ended, so the purchase id is cleared; later claims do not reuse it.
            if (this.purchaseId != null)
            {
                this.TrackClaimAfterPurchase(this.purchaseId, "failure");
                this.purchaseId = null;
            }
            // Only err changes; every other value keeps its last state.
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
            // The claim answer has the same shape as the login dictionary, so the same merge
            // applies.
            this.InitFromUserDictionary(response.payload);
        }

        private void TrackClaimAfterPurchase(string purchaseId, string status)
        {
        }

        //Events
        public delegate void DailyDripUpdatedHandler(DailyDripFeature dailyDripFeature);
    }
}
