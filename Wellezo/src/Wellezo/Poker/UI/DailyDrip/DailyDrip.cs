/*
 * Drives the daily bonus button at the table. It subscribes to DailyDripFeature updates, and on
 * each update it loads a shared icon once, shows the XP bonus percentage, and sets a PlayMaker FSM
 * State string along with the claim button and tag visibility. Clicks read the FSM's State back
 * and either open the offer wall or claim the drip through the feature, sending analytics for
 * each.
 */
using UnityEngine;

using Wellezo.Poker.Features.DailyDrip;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Platform.ObserverClient;
using Wellezo.Casino.Payments;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.DailyDrip
{
    public class DailyDrip : Behavior
    {
        private const string DailyDripReset = "DailyDripReset";
        private const string DailyDripClaim = "DailyDripClaim";

        public enum DailyDripState
        {
            Idle,       //< it's idle time and we are not doing anything with the daily drip
            Eligible,   //< we are eligible for a new drip
            Claiming,   //< we are trying to claim a drip
            Claimed,    //< we claimed the drip 
        }

        private DailyDripFeature dailyDripFeature;
        private GameObject dailyDripIcon;

        /// <summary>
        /// The FSM must define the string variables State and ButtonObject, which this class reads
        /// and writes.
        /// </summary>
        public PlayMakerFSM mFSM;
        public GameObject claimDailyDripButton;
        public GameObject tagObject;
        public UILabel xpMultiplierLabel;

        /// <summary>
        /// The initial update passes the field as it stands, which is still null unless subscribe
        /// has already delivered a feature. With null, the icon and claim button are hidden and the
        /// tag is shown.
        /// </summary>
        public void Start()
        {
            // subscribe to the feature
            DailyDripFeature.subscribe(this.OnDailyDripUpdated);

            //  grab initial state
            this.OnDailyDripUpdated(this.dailyDripFeature);
        }

        public void OnDestroy()
        {
            // clean up subscribers
            DailyDripFeature.unsubscribe(this.OnDailyDripUpdated);
        }

        /// <summary>
        /// The icon comes from the PregameIconSet asset of the OldAvatar feature and arrives later
        /// through OnIconPrefabLoaded.
        /// </summary>
        private void MakeDailyDripObject(string objectName)
        {
            UnityPrefabLoader.Load("PregameIconSet", this.OnIconPrefabLoaded);
        }

        private void OnIconPrefabLoaded(string name, Object asset)
        {
            // Every available update requests the asset again, and this guard keeps only the first
            // instance.
            if ((asset != null) && (this.dailyDripIcon == null))
            {
                GameObject iconPrefab = (GameObject)Object.Instantiate(asset);

                if (iconPrefab != null)
                {
                    iconPrefab.SetActive(true);
                    iconPrefab.name = "DailyDripIcon";
                    iconPrefab.transform.parent = this.transform;
                    // Placed as a child at the origin of this object, scaled 2.59 on every axis.
                    iconPrefab.transform.localScale = new Vector3(2.59f, 2.59f, 2.59f);
                    iconPrefab.transform.localPosition = new Vector3(0, 0, 0);

                    this.dailyDripIcon = iconPrefab;
                }
            }
        }

        public void OnClick()
        {
            if (this.dailyDripFeature != null)
            {
                // The FSM is told which button was clicked through its ButtonObject variable,
                // using this GameObject's name.
                this.mFSM.FsmVariables.GetFsmString("ButtonObject").Value = this.name;

                //  See DailyDripButtonState.prefab for FSM logic
                string currentFsmState = mFSM.FsmVariables.GetFsmString("State").Value;

                // OnDailyDripUpdated writes SetEligible or Disable into State, so a click acts
                // only once State holds OfferWall or Claim. Any other value is logged along with
                // all active FSM state names.
                if (currentFsmState == "OfferWall")
                {
                    SharedSettings.Instance.ShowOfferwall(OfferType.Default);
                    this.TrackOfferWall();
                }
                else if (currentFsmState == "Claim")
                {
                    // Claiming is tracked at the click and again from OnPurchaseCompleted when the
                    // purchase finishes.
                    this.dailyDripFeature.DailyDripPurchase(this.OnPurchaseCompleted);
                    
                    TrackDailyDrip();
                    
                }
                else
                {
                    string currentStates = "";
                    for (int i = 0; i < mFSM.ActiveStateNames.Length; i++)
                    {
                        currentStates += mFSM.ActiveStateNames[i] + " ";
                    }

                    Loggers.Behavior.Warning("Unsupported state for button: " + currentFsmState + " - Current States: " + currentStates);
                }
            }
        }

        private void OnPurchaseCompleted(long amount, long quantity, PurchaseableItem.ProductType productType, string purchaseItemId, PurchaseableItem item)
        {
            this.TrackDailyDrip();
        }

        private void TrackDailyDrip()
        {
            string gameType = AnalyticsTracker.GetCurrentGameType();
            // No event is sent when the current game type is null; otherwise a tap and a claim are
            // chained on one request.
            if (gameType != null)
            {
                AnalyticsTracker.Instance.ActionRequest(AnalyticsTracker.Action.Tapped, Features.FeatureName.GameTable, "DailyDrip", gameType ).ActionRequest(AnalyticsTracker.Action.Claimed, Features.FeatureName.GameTable, "DailyDrip");
            }
        }

        private void TrackOfferWall()
        {
            string gameType = AnalyticsTracker.GetCurrentGameType();
            if (gameType != null)
            {
                // Each offer-wall tap is recorded twice, under DailyDrip and under Freebie, each
                // followed by an offer-wall view.
                AnalyticsTracker.Instance.ActionRequest(AnalyticsTracker.Action.Tapped, Features.FeatureName.GameTable, "DailyDrip", gameType).ViewRequest(AnalyticsTracker.Page.OfferWall, Features.FeatureName.GameTable);
                AnalyticsTracker.Instance.ActionRequest(AnalyticsTracker.Action.Tapped, Features.FeatureName.GameTable, "Freebie", gameType).ViewRequest(AnalyticsTracker.Page.OfferWall, Features.FeatureName.GameTable);
            }
        }
        
        #region Daily Drip Feature
        private void OnDailyDripUpdated(DailyDripFeature dailyDripFeature)
        {
            // Stored even when null, so a null update also makes OnClick do nothing.
            this.dailyDripFeature = dailyDripFeature;

            if (dailyDripFeature != null)
            {
                bool available = dailyDripFeature.Available;
                
                // Enable the daily drip feature.
                if (available)
                {
                    this.MakeDailyDripObject("DailyDripIcon");

                    XPRampFeature xpRampFeature = this.dailyDripFeature.Feature as XPRampFeature;
                    if (xpRampFeature != null)
                    {
                        // The multiplier becomes a whole percentage rounded up. Example: 1.25
                        // gives 125, and 0.333 gives 34.
                        long multiplierPercent = Mathf.CeilToInt(xpRampFeature.XPMultiplier * 100.0f);
                        this.xpMultiplierLabel.text = string.Format(Wellezo.Casino.Localization.LocalizationService.Get("n_percent_xp"), multiplierPercent);
                    }

                    //  Determine animation based on (claimable? daily + multiplier) or (daily drip collected? multiplier)
                    if (dailyDripFeature.eligible)
                    {
                        // Eligible shows the claim button and hides the tag, while not eligible
                        // reverses both; both cases play this object's default animation.
                        this.mFSM.FsmVariables.GetFsmString("State").Value = "SetEligible";
                        this.animation.Play();
                        this.EnableClaimButton(true);
                        this.EnableTag(false);
                    }
                    else
                    {
                        this.mFSM.FsmVariables.GetFsmString("State").Value = "Disable";
                        this.animation.Play();
                        this.EnableClaimButton(false);
                        this.EnableTag(true);
                    }
                }
                else
                {
                    // Disable.
                    if (this.dailyDripIcon != null)
                    {
                        // An unavailable feature hides the icon, claim button and tag; a null
                        // feature differs only in showing the tag.
                        this.dailyDripIcon.SetActive(false);
                    }
                    this.EnableClaimButton(false);
                    this.EnableTag(false);
                }
            }
            else
            {
                // Disable.
                if (this.dailyDripIcon != null)
                {
                    this.dailyDripIcon.SetActive(false);
                }
                this.EnableClaimButton(false);
                this.EnableTag(true);
            }
        }

        private void EnableClaimButton(bool enable)
        {
            // claimDailyDripButton must be assigned; when it has a SpriteRenderer, the renderer is
            // toggled along with the object.
            SpriteRenderer ren = claimDailyDripButton.GetComponent<SpriteRenderer>();
            if (ren != null)
            {
                ren.enabled = enable;
            }
            claimDailyDripButton.SetActive(enable);
        }

        private void EnableTag(bool enable)
        {
            if (tagObject != null)
            {
                tagObject.SetActive(enable);
            }
        }
        #endregion
    }
}
