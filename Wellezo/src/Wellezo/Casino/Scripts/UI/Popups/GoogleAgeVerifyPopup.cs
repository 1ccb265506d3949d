/*
 * Runs an age check popup inside the messaging popup framework. It waits for the messaging manager
 * to report that it is initialized, then binds a memory data source so that each age entry lands
 * under "age_selected" and enables the confirm button. When base initialization finishes, it turns
 * messaging off once and starts a memcache chain: it writes the FTUE progress key, reads the
 * stored Google age, and, if that is negative, fetches the key again and lets OnGetResponse pick a
 * tracking class. Submitting checks the chosen age against a lever-driven minimum, and both submit
 * and go-back move the FSM on with OnAgeSelected.
 */
using System;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Core.Util;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;

using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Messaging;

namespace Wellezo.Casino.Scripts.UI.Popups
{
    public partial class GoogleAgeVerifyPopup : BaseMessagingPopup
    {
    #region Constants

        protected const string EmptyDropDownValue = "Please enter your age";
        /// <summary>
        /// Used when the lever named by MinimumAgeString is not set, so a player must then enter 18
        /// or more to pass OnAreYouSureSubmit.
        /// </summary>
        protected const int DefaultMinimumAge = 18;
        /// <summary>
        /// Written under the FTUE progress key as the string "-1" at the start of the memcache
        /// chain.
        /// </summary>
        private const int DefaultProgressValue = -1;
        private const int MaximumFtueProgressValue = 0;
        /// <summary>
        /// Lever key read in OnAreYouSureSubmit; its int value replaces DefaultMinimumAge when
        /// present.
        /// </summary>
        protected const string MinimumAgeString = "feature.UnifiedClient.GoogleMinimumAge";

        protected const string AgePlaceholderString = "<val>";    // this is a hack.  not the right way to do this string manip.
        protected const string FtueProgressKey = "ftueProgressKey";

        protected const string FullAgeConfirmDefaultString = "Please confirm that you're <val> years old.";
        protected const string FullButtonConfirmDefaultString = "Yes, I'm <val>.";

        // events
        public const string ProcessedGoogleAgeVerifyAjaxUnlockedEvent = "ProcessedGoogleAgeAJAXUnlocked";
        public const string ProcessedGoogleAgeVerifyAjaxLockedEvent = "ProcessedGoogleAgeAJAXLocked";
        public const string GoogleAgeUserSelectedValidInput = "GoogleAgeUserSelectedValid";
        public const string GoogleAgeUserSelectedInvalidInput = "GoogleAgeUserSelectedInvalid";
        public const string GoogleAgeSelectionAccepted = "GoogleAgeAccepted";
        public const string GoogleAgeSelectionRejected = "GoogleAgeRejected";

        private const string ZtrackCounterFlow = "flow";
        private const string ZtrackKingdom = "age_verification";
        private const string ZtrackGenusView = "view";
        private const string ZtrackGenusClick = "click";
        /// <summary>
        /// OnGetResponse reports one of these four phylum strings as its tracking class.
        /// </summary>
        private const string ZtrackPhylumInitial = "initial";
        private const string ZtrackPhylumRetry = "retry";
        private const string ZtrackPhylumSorry = "sorry";
        private const string ZtrackPhylumFail = "fail";
    #endregion

    #region Member Variables (Public)

        [SerializeField]
        public GameObject confirmButton;
        [SerializeField]
        public UILabel ageDisplay;
        [SerializeField]
        public UILabel sureMainBodyLabel;
        [SerializeField]
        public UILabel sureConfirmButtonLabel;
        [SerializeField]
        public GameObject loadingSpinner;

    #endregion

    #region Member Variables (Protected)

        /// <summary>
        /// Guards OnInitializeFinished so that messaging is turned off and the memcache chain
        /// starts only once per popup, however often the base reports success.
        /// </summary>
        protected bool initialized = false;
        protected bool hasTriedToClickAgeOnce = false;

        protected bool shouldSendMessageOnInitialize = false;

        // keeps track of whether IsKey has finished fetching values from HandSourceTable
        protected bool delayedIsKeySet = false;

    #endregion

    #region BaseMessagingPopup Overrides

        public override void Start()
        {
            base.Start();
            // this is a really ugly callback mech because we need to wait for the datasource
            // to have proper keys set up & this could be delayed.
            MessagingManager.MessagingManagerInitialized += OnMessagingManagerInitialized;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Removing the handler stops the messaging manager from calling into a destroyed
            // popup; keep this paired with the += in Start.
            MessagingManager.MessagingManagerInitialized -= OnMessagingManagerInitialized;
        }

        /// <summary>
        /// Closes through the CloseFSM coroutine, which is started on this component and so stops
        /// if the popup object is destroyed.
        /// </summary>
        protected override void OnInitializeFailed()
        {
            this.StartCoroutine(this.CloseFSM());
        }

        protected override void OnInitializeFinished(CheckableDictionary data)
        {
            if (!this.initialized)
            {
                MessagingConfigHelper.TurnMessagingOff();
                this.initialized = true;
                this.HandleInitialFiniteStateMachineTransition();
            }
        }
        protected override void OnDismissAction(GameObject button)
        {
            // Trap in the popup until we get rid of the messaging popup arch
            
        }

        /// <summary>
        /// Fires the FSM's OnAgeSelected on every call, whatever isDown is. The tracking class is
        /// "sub_popup" unless messageType is positive; then it is the U2U message name and the
        /// type, e.g. "agegate_3" for name "agegate" and type 3.
        /// </summary>
        protected void OnConfirmPressed(GameObject button, bool isDown)
        {
            this.fsm.SendEvent("OnAgeSelected");

            if (!this.hasTriedToClickAgeOnce)
            {
                string zclass = "sub_popup";
                if (this.messageType > 0)
                {
                    zclass = this.messagingU2UMessageName + "_" + this.messageType;
                }

                this.SendMessageUpwards("TrackStats", zclass);
                this.hasTriedToClickAgeOnce = false;
            }

            this.hasTriedToClickAgeOnce = !this.hasTriedToClickAgeOnce;
        }       

        /// <summary>
        /// Maps a feature reply to a tracking class. Only the four GoogleAge request features yield
        /// a PurchaseResult; any other name, or a result whose codes match none of the checks
        /// below, reports "initial".
        /// </summary>
        private void OnGetResponse(Feature feature, string name, bool success)
        {
            string zclass = ZtrackPhylumInitial;

            PurchaseResult result = null;
            if (name == GoogleAgeInitialApiRequest.FeatureName)
            {
                 result = (PurchaseResult)((GoogleAgeInitialApiRequest)feature).GetPaymentAdapter().Result;
            }
            else if (name == GoogleAgeRetryApiRequest.FeatureName)
            {
                 result = (PurchaseResult)((GoogleAgeRetryApiRequest)feature).GetPaymentAdapter().Result;
            }
            else if (name == GoogleAgeSorryApiRequest.FeatureName)
            {
                result = (PurchaseResult)((GoogleAgeSorryApiRequest)feature).GetPaymentAdapter().Result;
            }
            else if (name == GoogleAgeFailApiRequest.FeatureName)
            {
                result = (PurchaseResult)((GoogleAgeFailApiRequest)feature).GetPaymentAdapter().Result;
            }
            else
            {
                zclass = ZtrackPhylumInitial;    
            }

            if (result != null)
            {
                // The checks run in order, so a NOT_POSSIBLE_TO_COMPLETE meta status reports
                // "retry" even when the verification status is FORBIDDEN. FORBIDDEN gives "fail"
                // only when the meta status is neither of the first two.
                if (result.MetaStatus.MetaStatusCode == MetaResult.MetaStatusCodes.NOT_POSSIBLE_TO_COMPLETE)
                {
                    zclass = ZtrackPhylumRetry;
                }
                else if (result.MetaStatus.MetaStatusCode == MetaResult.MetaStatusCodes.BAD_REQUEST)
                {
                    zclass = ZtrackPhylumSorry;
                }
                else if (result.VerificationStatus == MetaResult.MetaStatusCodes.FORBIDDEN)
                {
                    zclass = ZtrackPhylumFail;
                }
            }

            this.SendMessageUpwards("TrackStats", zclass);
        }

        /// <summary>
        /// Starts the chain by writing DefaultProgressValue under the FTUE progress key;
        /// OnSetMemcacheKey continues only after that write reports back.
        /// </summary>
        private void HandleInitialFiniteStateMachineTransition()
        {
            MemcacheKeyFeature keyFeature = new MemcacheKeyFeature(FtueProgressKey, DefaultProgressValue.ToString());
            keyFeature.Initialize(this.OnSetMemcacheKey);
        }

        /// <summary>
        /// After a successful write, reads the stored Google age synchronously from the object
        /// cache. Only a negative age triggers a fetch of the FTUE progress key, and that fetch's
        /// reply goes to OnGetResponse for tracking.
        /// </summary>
        private void OnSetMemcacheKey(Feature feature, string name, bool success)
        {
            // User has completed the lobby ftue- prepare request
            if (success)
            {
                ObjectCache memcacheObjectCache = new ObjectCache(AndroidUserAgeMemcacheFeature.MemcacheKeyDict);
                Memcache memcache = new Memcache(memcacheObjectCache, Memcache.Mode.ReadWrite);
                memcache.RemoteCacheOnly = false;

                // Convert.ToInt32 turns a null cache entry into 0, so a missing age does not count
                // as negative and no fetch follows.
                int googleAge = Convert.ToInt32(memcacheObjectCache.GetObjectSync(AndroidUserAgeMemcacheFeature.GoogleAgeVerifyMemcacheKey));

                if (googleAge < 0)
                {
                    MemcacheKeyFeature memcachedFeature = new MemcacheKeyFeature(FtueProgressKey); 
                    memcachedFeature.Initialize(this.OnGetResponse);
                }
            }
            else
            {
                // If memcache update fails we will try to start the schedule, regardless of the phylum.
                Log.Warning(string.Format("[{0}] - {1}", LobbyFtuePopup.Channel, "Memcache Set call failed- unable to set FTUE progress"));
            }
        }

        /// <summary>
        /// Needs a registered memory data source; without one it only fires OnAgeSelected.
        /// RevertBack runs before the age is read from component.Data, and the stored age must
        /// parse as an int, or Convert.ToInt32 throws.
        /// </summary>
        public void OnAreYouSureSubmit()
        {
            if (this.memoryDataSource != null)
            {
                if (this.memoryDataSource.Registered)
                {
                    this.memoryDataSource.RevertBack();

                    // check the age right here, derp
                    string yearString = this.component.Data["age_selected"].ToString();
                    int enteredAge = Convert.ToInt32(yearString);
                    // Example: with the lever unset the limit is 18. An entry of 17 skips the save
                    // and the server call, and GoogleAgeCallback is called with an empty
                    // dictionary; an entry of 18 saves a UserAgeRecord and sends the request.
                    int minimumAgeLimit = CasinoApp.Instance.levers.Get<int>(GoogleAgeVerifyPopup.MinimumAgeString, DefaultMinimumAge);
                    if (enteredAge >= minimumAgeLimit)
                    {
                        // save off the original age locally
                        UserAgeRecord record = new UserAgeRecord(String.Empty, enteredAge, minimumAgeLimit);
                        record.Save();

                        // talk to the server
                        new GoogleAgeApiRequest(this.GoogleAgeCallback, GoogleAgeApiRequest.GoogleAgeRequestBodyType.BodyAgeUserSubmit).Send();
                    }
                    else
                    {
                        this.GoogleAgeCallback(new CheckableDictionary());
                    }

                    // Both branches unsubscribe the popup button handler, so later button clicks
                    // no longer reach OnPopupButtonClicked.
                    this.messageButtonClicked -= this.OnPopupButtonClicked;
                }
            }

            this.fsm.SendEvent("OnAgeSelected");
        }

        /// <summary>
        /// Unsubscribes first, then only sets the data source's Revert flag (submit instead calls
        /// RevertBack at once), and returns the FSM through OnAgeSelected.
        /// </summary>
        public void OnClickGoBackFromAreYouSure()
        {
            this.messageButtonClicked -= this.OnPopupButtonClicked;

            if (this.memoryDataSource != null)
            {
                if (this.memoryDataSource.Registered)
                {
                    this.memoryDataSource.Revert = true;
                }

            }

            this.fsm.SendEvent("OnAgeSelected");
        }

        /// <summary>
        /// Picking from the category list behaves the same as going back from the confirmation
        /// step.
        /// </summary>
        public void OnCategoryListSelected()
        {
            this.OnClickGoBackFromAreYouSure();
        }

        /// <summary>
        /// PropertyChanged handler bound in OnMessagingManagerInitialized. It stores the new age
        /// under "age_selected", where OnAreYouSureSubmit reads it back, and enables the confirm
        /// button; it does nothing while the data source is unregistered.
        /// </summary>
        private void OnAgeEntrySuccess(string ageEntered)
        {
            if (this.memoryDataSource != null && this.memoryDataSource.Registered)
            {
                this.memoryDataSource.SetValue("age_selected", ageEntered);
                this.confirmButton.GetComponent<UIButton>().enabled = true;
            }
        }

        /// <summary>
        /// May run more than once. The data source is looked up by datasourceKey only while
        /// memoryDataSource is null, and it is registered only once, because the Registered check
        /// skips later calls.
        /// </summary>
        private void OnMessagingManagerInitialized(Feature feature, string name, bool successful)
        {
            // wait for the datasource to be initialized/simply wait until its delayed IsKey call
            // to have fetched it's values
            if (this.datasourceKey != string.Empty)
            {
                this.delayedIsKeySet = true;
            }

            // wait for the data source to be Registered after initialization
            if (this.delayedIsKeySet == true)
            {
                if (this.memoryDataSource == null)
                {
                    this.memoryDataSource = this.poker.GetDataSource(this.datasourceKey) as MemoryDataSource;
                }

                // this data source is not registered so lets register it to this component
                if (this.memoryDataSource != null && this.memoryDataSource.Registered == false)
                {
                    this.memoryDataSource.PropertyChanged += this.OnAgeEntrySuccess;
                    this.memoryDataSource.Register(this.component, this.fsm);

                    // Clearing the flag after registration means the next call sets it again only
                    // while datasourceKey is not empty.
                    this.delayedIsKeySet = false;
                    MessagingConfigHelper.TurnMessagingOff();
                }
            }
        }
    #endregion
    }
}
