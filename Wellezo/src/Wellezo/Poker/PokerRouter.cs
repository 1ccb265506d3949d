using UnityEngine;
using System;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using System.Collections.Generic;
using Wellezo.Poker.Smartfox;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity.Notifications;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Tracking.ZTrack.Tracker;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;
using ZLog = Wellezo.Core.Util.Log;
using Wellezo.Casino.Network;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Platform.Network;
using Wellezo.Poker.StatTracking;
using Debug = Wellezo.Core.Util.Log;
using System.Linq;
using Wellezo.Casino.Unity.ObjectPool;
using RKSmartfoxRouter = Wellezo.Casino.Smartfox.SmartfoxConnectionManager;

namespace Wellezo.Poker
{
    public partial class PokerRouter : Singleton<PokerRouter>, IStateEventHandler, IDisposable
    {
        public event OnReconnectAttemptHandler ReconnectAttempted;
        public delegate void OnReconnectAttemptHandler();
        public event SmartfoxSessionSourceChangeHandler SmartfoxSessionSourceChanged;
        public delegate void SmartfoxSessionSourceChangeHandler(SessionSource source, double secondsSincePaused);
        public event SmartfoxSessionReuseHandler SmartfoxSessionReused;
        public delegate void SmartfoxSessionReuseHandler();
        public event OnLeversLoaded leversLoaded;
        public delegate void OnLeversLoaded();


        public delegate void ReconnectStartingHandler(bool showReconnectingBanner);

        public event ReconnectStartingHandler ReconnectStarting;

        public event ReconnectBannerDismissalHandler ReconnectBannerDismissalReadied;

        public delegate void ReconnectBannerDismissalHandler();
        public const string ResetupTableDestination = "ResetupTableDestination";
        public const string TableTypeKey = "tableType";
        public const string FindTableFailureReasonKey = "failureReason";
        public const string FindTableFailureKickUserFlagKey = "kickToLobby";
        public const string FindTableFailureDestinationSuffix = "Failed";
        public const string PostAuthFailedMessage = "Failed to retrieve required post auth feature={0}";

        private const string UnableToJoinTitle = "table.connectionerror.title";
        private const string UnableToJoinBody = "table.connectionerror.message";
        private const string FindRoomErrorTitle = "table.findroomerror.title";
        private const string FindRoomErrorBody = "table.findroomerror.message";

        protected InfinitePopup currentlyDisplayedGameUnavailablePopup;
        private string lastRequestedScreen;
        private TimeSpan timeSincePaused;
        private int atlasesToLoad;
        private bool leverFetchCompleted = false;
        private bool experimentsFetchCompleted = false;
        private bool postAuthCompleted = false;
        private bool shouldShowBannedPopup = false;
        private CheckableDictionary banPayload;
        private string failureReason = "unknown";

        private Wellezo.Poker.StatTracking.SmartfoxTracker smartfoxTracker;

        private int reconnectAttemptCount;

        private const string LoginFailedPopupTitle = "errorcode.title";
        private const string DefaultLoginFailedBody = "errorcode.message.-1";

        private const string DisconnectPopupTitle = "login.networkfailure.title";
        private const string DisconnectPopupBody = "login.networkfailure.message";
        private const string DisconnectPopupButton = "login.networkfailure.button";

        private const string AssertionFailedPopupName = "Banner Popup";
        private const string BannedPopupName = "BannedPopup";
        private const string ReconnectPopupName = "ReconnectBanner";
        private const string RtlLoadingScreenName = "ScreenChangeOverlay";
        private const string AssertionFailedPopupBody = "assertionFailed.messageBody";

        private const long ERROR_HANDLE_DISK_FULL = 39L;
        private const long ERROR_DISK_FULL = 112L;

        private const string DisconnectTimeStampFormat = "yyyy-MM-dd-HH:mm:ss";
        private const string SessionStorageKey = "UnifiedClient.SessionCount";
        private const string FindTableFailureReasonUnknown = "unknown";

        public PokerRouter()
        {
            Service.Set<Wellezo.Poker.Navigation.INavigationController>(this);
        }

        public void Dispose() { }

        string purchasedItemId;
        private const CasinoNotificationWrappers.CasinoPushNotificationType PushNotificationTypes = CasinoNotificationWrappers.CasinoPushNotificationType.Alert
                                                          | CasinoNotificationWrappers.CasinoPushNotificationType.Badge
                                                          | CasinoNotificationWrappers.CasinoPushNotificationType.Sound;

        /// <summary>
        /// Track an exception, restart the app by going to the bootstrapper scene.
        /// </summary>
        /// <param name='exceptionMessage'>
        /// Exception message, usually from a System.Exception.
        /// </param>
        private void HandleUnrecoverableFailure(string exceptionMessage, string name = null)
        {
        }

        private void TrackException(string errorMsg, string flow, string result, string details = null)
        {
        }

        private void TrackNetworkException(string flow, string error)
        {
        }

        /// <summary>
        /// Notifying PokerRouter that the user session restoration has failed and user needs to log back in.
        /// </summary>
        public void FailedToRestoreUserSession()
        {
        }

        private void GoToExceptionScreen(string exceptionMessage)
        {
        }

        private void HandleAssert(string message)
        {
        }

        /// <summary>
        /// Kicks to logout screen on an unexpected assert.
        /// </summary>
        /// <param name='message'>
        /// Message.
        /// </param>
        private void KickToLoginOnAssert(string message)
        {
            TrackException(ZLog.ExceptionType.ExpectedAssertion.ToString(), GetType().ToString(), "HandleAssert");
            GoToExceptionScreen(message);
        }

        /// <summary>
        /// Displays the assert popup on an expected assert.
        /// </summary>
        /// <param name='message'>
        /// Message.
        /// </param>
        private void HandleFailureDueToAssert(string message)
        {
        }

        private void HandleException(System.Exception e)
        {
        }

        private void HandleVitalRequestFailure(string reason, string name)
        {
        }

        /// <summary>
        /// Kicks to login screen on an unexpected exception.
        /// </summary>
        /// <param name='exception'>
        /// Exception.
        /// </param>

        private void KickToLoginOnException(System.Exception exception)
        {
            TrackException(ZLog.ExceptionType.Expected.ToString(), GetType().ToString(), "HandleException");
            GoToExceptionScreen(exception.Message);
        }

        /// <summary>
        /// Displays the error popup on an expected exception.
        /// </summary>
        /// <param name='message'>
        /// Message.
        /// </param>
        private void HandleFailureDueToException(System.Exception e)
        {
        }

        private void HandleIOException(System.IO.IOException exception)
        {
        }

        private void OnDismissIOExceptionPopup(Wellezo.Casino.Unity.UI.Popups.Popup sender, PopupDismissedEventArgs args)
        {
        }

        private void KickToLoginOnDismissIOExceptionPopup(Wellezo.Casino.Unity.UI.Popups.Popup sender, PopupDismissedEventArgs args)
        {
        }

        private void HandleFailureDueToIOException(Wellezo.Casino.Unity.UI.Popups.Popup sender, PopupDismissedEventArgs args)
        {
        }

        private void ResetSmartfoxSession(string reason)
        {
        }

        public enum SessionSource
        {
            Source_ColdStart,
            Source_WarmStart,
            Source_AutoNetworkReconnect,
            Source_ManualNetworkReconnect,
            Source_LogoutLogin
        }

        // Connects to the last login user to start login flow.
        // If the last login user is a facebook user, it'll authorize the last
        // login user via facebook flow before logging the user into Unified.
        // Once a possible facebook flow and Unified login succeed,
        // loads lobby and table config before connecting the user to Smartfox.
        public void StartNetworkReconnect()
        {
            reconnectAttemptCount++;
            ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "Reconnecting (attempt {0})", reconnectAttemptCount));
            if (ReconnectStarting != null)
            {
                ReconnectStarting(true);
            }
            if (ReconnectAttempted != null)
            {
                ReconnectAttempted();
            }
            BeginAuthFlow(AuthFlowTracker.AuthFlowSource.Reconnect, true);
        }

        private void OnScreenLoadedAfterLoginCancelled(string screenName)
        {
        }

        private void OnScreenLoadedAfterAssertionFailure(string screenName)
        {
        }

        public void OnLoginInitiatedByUser()
        {
        }

        /// <summary>
        /// Tracks a similar event from REST
        /// </summary>
        /// <param name='user'>
        /// User.
        /// </param>
        /// <param name='reason'>
        /// Reason.
        /// </param>
        private void TrackUserLogout(Wellezo.Casino.Auth.User user, Wellezo.Casino.Auth.User.LogoutReason reason)
        {
        }

        /// <summary>
        /// This function gets called when the user got hardgated after clicking login button
        /// </summary>
        /// <param name='result'>Login config response</param>
        protected void OnHardgate(CheckableDictionary result)
        {
        }

        /// <summary>
        /// Function to handle tracking or custom logic after Hardgate popup has shown to the user
        /// </summary>
        protected void OnHardgateDisplayed(Wellezo.Casino.Unity.UI.Popups.Popup sender, PopupDisplayedEventArgs e)
        {
        }
        /// <summary>
        /// Function to handle tracking or custom logic after user has clicked on the Hardgate popup
        /// </summary>
        protected void OnHardgateClicked(Wellezo.Casino.Unity.UI.Popups.Popup sender, PopupDismissedEventArgs e, string upgradeURL)
        {
        }

        /// <summary>
        /// This function gets called when the user got banned after clicking login button
        /// </summary>
        /// <param name='result'>Login config response</param>
        protected void OnBanned(CheckableDictionary result)
        {
            banPayload = result;
            shouldShowBannedPopup = true;
            ZLog.Warning(Channel, "Login banned (status {0}, points {1})", result.GetValueOrDefault<int>("status_id"), result.GetValueOrDefault<int>("points"));
            Wellezo.Casino.Unity.UI.ScreenManager.Instance.OnScreenLoaded += CreateBannedPopup;
            if (Wellezo.Casino.Unity.UI.ScreenManager.Instance.toScreen == LoginScreenName)
            {
                CreateBannedPopup(LoginScreenName);
            }
        }

        /// <summary>
        /// Once the Login screen shows (at once when the login was asked from it), the banned popup tells the user the ban the login answer gave.
        /// </summary>
        private void CreateBannedPopup(string screenName)
        {
            if (!shouldShowBannedPopup || screenName != LoginScreenName)
            {
                return;
            }
            Wellezo.Casino.Unity.UI.ScreenManager.Instance.OnScreenLoaded -= CreateBannedPopup;
            shouldShowBannedPopup = false;
            PopupFactory.Instance.CreatePopup(BannedPopupName, delegate(GameObject popup)
            {
                BannedPopup bannedPopup = popup.GetComponentInChildren<BannedPopup>();
                if (bannedPopup == null)
                {
                    return;
                }
                bannedPopup.InitializePopup(banPayload);
                bannedPopup.AcceptPenaltyClicked += (sender, e) => OnAcceptPenalty();
                bannedPopup.WarningAcknowledgedClicked += (sender, e) => OnWarningAcknowledged();
            });
        }

        /// <summary>
        /// kick the user after they've accepted their penalty
        /// </summary>
        protected void OnAcceptPenalty()
        {
        }

        protected void HandleUnbanRequestSucceeded(EPResponse response)
        {
        }

        protected void HandleUnbanRequestFailure(EPResponse response)
        {
        }

        /// <summary>
        /// Sends a request to the server to mark the banned popup acknowledged
        /// </summary>
        protected void OnWarningAcknowledged()
        {
        }

        private void HandleWarningAcknowledgedRequestSucceeded(EPResponse response)
        {
        }

        private void HandleWarningAcknowledgedRequestFailed(EPResponse response)
        {
        }

        public void OnSmartfoxConnectionTimedOut(bool wasResuming)
        {
        }

        // Notify that one of Smartfox events is unhandled or internal error occurs
        // so the best (and even only) thing to do is nuke whole session and
        // start again.
        public void SmartfoxErrorOccurred(Exception exception)
        {
        }

        public void UnhandledSfxEvent(State requestingState, string eventKey, object eventData)
        {
            if (requestingState.parentStateMachine == RKSmartfoxRouter.Instance.loginStateMachine)
            {
                RKSmartfoxRouter.Instance.loginStateMachine.Pop();
            }
        }
        
        //This method will be called when app receives button press on network error dialog
        private void OnNetworkFailure()
        {
        }

        private void UsePopupOnNetworkFailure(string popupName)
        {
        }

        private void UseScreenOnNetworkFailure()
        {
        }

        public void AttemptManualReconnect()
        {
        }

        // End of Smartfox event handlers


        /// <summary>
        /// Once a table is set up, the table screen shows it, and the table's disconnect manager is there to follow a
        /// reconnect, and fires the reconnect info it holds.
        /// </summary>
        private void HandleTableSetupStateComplete()
        {
            if (Wellezo.Casino.Unity.UI.ScreenManager.Instance.toScreen != HoldemScreenName)
            {
                Wellezo.Casino.Unity.UI.ScreenManager.Instance.RequestScreenAsync(HoldemScreenName);
            }
            CasinoApp.Instance.features.GetFeatureSafe<Wellezo.Poker.Unity.Table.PokerTableDisconnectManager>((feature, name, successful) => ((Wellezo.Poker.Unity.Table.PokerTableDisconnectManager)feature).FireQueuedTableReconnectInfo());
        }

        /// <summary>
        /// Once the user is authenticated, the levers, the experiments and the post-auth config load from the
        /// web back end.
        /// </summary>
        private void RequestPostAuthConfigCalls()
        {
            ResetPostAuthFlags();
            CasinoApp.Instance.features.Request(Wellezo.Casino.Config.GetLevers.Name, OnGetLeversCompleted);
            CasinoApp.Instance.features.Request(Wellezo.Casino.Config.GetExperiments.Name, OnGetExperimentsCompleted);
            CasinoApp.Instance.features.Request(Wellezo.Casino.Unity.Config.PostAuthAppConfig.Name, OnPostAuthAppConfigCompleted);
            CasinoApp.Instance.features.Request(Wellezo.Poker.Features.AdNetwork.AdNetworkFeature.Name, OnAdNetworkFeatureLoaded);
        }
                
        private void OnBuyPageAssetsLoaded(AssetManager.BundleStatusCode bundleStatus ,CasinoAssetBundle loadedBundle)
        {
        }

        private void OnUnrequiredAssetsLoaded(AssetManager.BundleStatusCode bundleStatus, CasinoAssetBundle loadedBundle)
        {
        }

        private void OnBuyPageAtlasLoaded(GameObject prefab)
        {
        }

        private void RemoveFeatureInitializers()
        {
        }

        private void ResetPostAuthFlags()
        {
            leverFetchCompleted = false;
            experimentsFetchCompleted = false;
            postAuthCompleted = false;
        }
        
        private void OnGetLeversCompleted(Feature feature, string name, bool successful)
        {
            leverFetchCompleted = successful;
            if (!successful)
            {
                OnPostAuthFailed(name);
            }
            else if (leversLoaded != null)
            {
                leversLoaded();
            }
            CheckForPostAuthCompletion();
        }

        private void OnGetExperimentsCompleted(Feature feature, string name, bool successful)
        {
            experimentsFetchCompleted = successful;
            if (!successful)
            {
                OnPostAuthFailed(name);
            }
            CheckForPostAuthCompletion();
        }

        private void OnPostAuthAppConfigCompleted(Feature feature, string name, bool successful)
        {
            postAuthCompleted = successful;
            if (!successful)
            {
                OnPostAuthFailed(name);
            }
            CheckForPostAuthCompletion();
        }

        private void OnSmartHammerFeatureLoaded(Feature feature, string name, bool successful)
        {
        }

        private void OnTableListFeatureLoaded(Feature feature, string name, bool successful)
        {
        }

        private void OnAdNetworkFeatureLoaded(Feature feature, string name, bool successful)
        {
        }

        private void OnPostAuthFailed(string featureName)
        {
            ZLog.Warning(Channel, PostAuthFailedMessage, featureName);
        }

        /// <summary>
        /// Logs once the levers, the experiments and the post-auth config are all in.
        /// </summary>
        private void CheckForPostAuthCompletion()
        {
            if (leverFetchCompleted && experimentsFetchCompleted && postAuthCompleted)
            {
                ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "Post-auth config loaded: levers, experiments and app config"));
            }
        }

        /// <summary>
        /// The events of the poker machine's table finding state that the router takes.
        /// </summary>
        public void Execute(State requestingState, string eventKey, object eventData)
        {
            switch (eventKey)
            {
                case PokerStateMachine.FindTableFailure:
                    OnFindTableFailed(requestingState, eventData);
                    break;
                case PokerStateMachine.FindingTableStateExit:
                    OnFindingTableStateExit();
                    break;
            }
        }

        /// <summary>
        /// Tells the player, with the router's texts, that no table was found.
        /// </summary>
        public void ShowFindTableFailurePopup(StateMachine requestingStateMachine, string failureReason)
        {
            ShowFindTableFailurePopup(FindRoomErrorTitle, FindRoomErrorBody);
        }

        private void ShowFindTableFailurePopup(string titleKey, string bodyKey)
        {
            PopupFactory.Instance.CreateOneButtonPopup(Wellezo.Casino.Localization.LocalizationService.Get(titleKey), Wellezo.Casino.Localization.LocalizationService.Get(bodyKey));
        }

        /// <summary>
        /// A finder that registered a destination under the event that started the find and FindTableFailureDestinationSuffix
        /// is handed the failure's reason; the failures of any other find show the router's popup. A failure that kicks
        /// the user goes back to the lobby.
        /// </summary>
        private void OnFindTableFailed(State requestingState, object eventData)
        {
            CheckableDictionary failure = eventData as CheckableDictionary ?? new CheckableDictionary();
            failureReason = failure.GetValueOrDefault(FindTableFailureReasonKey, FindTableFailureReasonUnknown);
            string destination = failure.GetValueOrDefault<string>(PokerStateMachine.EventNameKey) + FindTableFailureDestinationSuffix;
            ZLog.Warning(Channel, "{0}: no table found ({1})", destination, failureReason);
            if (failure.GetValueOrDefault(FindTableFailureKickUserFlagKey, false))
            {
                ReturnToLobby();
            }
            if (destinationDelegates.ContainsKey(destination))
            {
                RequestDestination(destination, failureReason);
            }
            else
            {
                ShowFindTableFailurePopup(requestingState.parentStateMachine, failureReason);
            }
        }

        /// <summary>
        /// Function to handle when reconnect is starting (e.g. when to show the reconnect banner)
        /// </summary>
        private void OnLobbyScreenLoaded(string screenName)
        {
        }

        /// <summary>
        /// The find is over: the failure kept of it goes.
        /// </summary>
        private void OnFindingTableStateExit()
        {
            failureReason = FindTableFailureReasonUnknown;
        }

        public void JoinTable(int maxPlayers)
        {
        }

        private void SubscribeNetReachabilityMonitor()
        {
        }

        private void UnsubscribeNetReachabilityMonitor()
        {
        }

        private void HandleNetReachabilityChanged()
        {
        }
        
        private void HandleReachabilityChangesForSession()
        {
        }
        private void HandleReachabilityChangesForHeartbeat()
        {
        }

        /// <summary>
        /// This method resets the permission refresh flow status to false
        /// </summary>
        public void OnFacebookPermissionRefreshFlowInitiatedByUser()
        {
        }
        /// <summary>
        /// This method gets called when a permission refresh flow has been triggered
        /// </summary>
        public void PermissionRefreshFlowStarted()
        {
        }

        /// <summary>
        /// This method gets called when the permission refresh flow has ended
        /// </summary>
        public void PermissionRefreshFlowFinished()
        {
        }

        #region ------------ Payment ------------

        protected void InitPayment()
        {
            Wellezo.Casino.Auth.User user = CasinoApp.Instance.user;
            leversLoaded -= OnLeversLoadedPayment;
            leversLoaded += OnLeversLoadedPayment;
            user.logout -= OnLogoutPayment;
            user.logout += OnLogoutPayment;
        }

        protected void OnLoginCompletedPayment(Wellezo.Casino.Auth.User user)
        {
            PurchaseManager.Instance.OnLoginCompleted(user);
        }

        /// <summary>
        /// The levers load after each login: the app store starts with them (its store name, its sync settings).
        /// </summary>
        private void OnLeversLoadedPayment()
        {
            OnLoginCompletedPayment(CasinoApp.Instance.user);
        }

        protected void OnLoginFailedPayment(Wellezo.Casino.Auth.User user)
        {
        }

        protected void OnLogoutPayment(Wellezo.Casino.Auth.User user)
        {
            PurchaseManager.Instance.OnLogout(user);
        }

        private void OnLogoutPayment(Wellezo.Casino.Auth.User user, Wellezo.Casino.Auth.User.LogoutReason reason)
        {
            OnLogoutPayment(user);
        }

        protected Wellezo.Casino.Unity.UI.Popups.Popup purchaseInProgressPopup;

        protected void DismissPurchaseInProgressPopup()
        {
        }

        public void ShowPurchaseInProgressPopup()
        {
        }

        public void AddPurchaseManagerEventHandlers()
        {
        }

        public void RemovePurchaseManagerEventHandlers()
        {
        }
        
        private void OnDailyDripFeatureLoaded(Feature feature, string name, bool successful)
        {
        }

        private void OnPurchaseCompleted(long amount, long quantity, PurchaseableItem.ProductType productType, string purchasedItemId, PurchaseableItem item)
        {
        }

        private void OnPurchaseFailedPreAppstore(Wellezo.Casino.Payments.PurchaseableItem purchaseItem, string message)
        {
        }

        private const string PurchaseConfirmationPopupName = "PurchaseConfirmation";
        private const string PurchaseFailedPopupName = "PurchaseFailed";
        private const string PurchaseInProgressPopupName = "PurchaseInProgress";

        private const string PurchasePhaseDefaultValue = "post_pkg_click";
        private const string TimeElapsedDefaultValue = "0";

        private const string PurchasePhaseKey = "purchasePhase";
        private const string TimeElapsedKey = "timeElapsed";
        private const string ErrorCodeKey = "errorCode";

        private const string PreAppstoreErrorGenus = "fail_pre_meco";
        private const string PurchaseVerificationFailedGenus = "fail_post_meco";
        private const string PurchaseFailedGenus = "fail";
        private const string PurchaseWarningGenus = "meco_warning";
        private const string PurchaseAttemptedGenus = "purchase_attempt";
        private const string PurchaseCancelGenus = "cancel";
        private const string PurchaseApprovedByAppStoreGenus = "meco_success";
        private const string PurchaseConsumedGenus = "purchase_consumed";
        private const string PurchasePendingApprovalGenus = "parent_approval";

        private void OnPurchaseFailed(Wellezo.Casino.Payments.PurchaseableItem purchaseItem, string message,
                                     System.Collections.Generic.Dictionary<string, string> failureDetails)
        {
        }

        private void OnPurchaseVerificationFailed(Wellezo.Casino.Payments.PurchaseableItem purchaseItem, string message)
        {
        }

        private void OnPurchaseWarning(PurchaseableItem purchaseItem)
        {
        }

        private void OnPurchasePendingApproval(PurchaseableItem purchaseItem)
        {
        }

        public void OnPurchaseAttempted(Wellezo.Casino.Payments.PurchaseableItem item)
        {
        }

        private void AdditionalPurchaseFailureTracking(System.Collections.Generic.Dictionary<string, string> failureDetails,
                                                       Wellezo.Casino.Payments.PurchaseableItem failedPurchaseItem)
        {
        }

        private void TrackApplePurchaseFailure(System.Collections.Generic.Dictionary<string, string> failureDetails,
                                               Wellezo.Casino.Payments.PurchaseableItem failedPurchaseItem)
        {
        }

        private void OnPurchaseCanceled(Wellezo.Casino.Payments.PurchaseableItem purchaseItem)
        {
        }

        public void OnPurchaseApprovedByAppstore(Wellezo.Casino.Payments.PurchaseableItem item)
        {
        }

        public void OnPurchaseConsumed(PurchaseableItem item)
        {
        }

        private void TrackPurchaseEvent(Wellezo.Casino.Payments.PurchaseableItem purchaseItem, string milestoneValue, string genusName)
        {
        }
        #endregion ---------- payment--------

    }
}
