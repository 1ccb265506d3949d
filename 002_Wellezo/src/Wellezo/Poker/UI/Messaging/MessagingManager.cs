namespace Wellezo.Poker.UI.Messaging
{
    using System.Collections.Generic;
    using UnityEngine;
    using Wellezo.Casino.Auth;
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;
    using Wellezo.Casino.Tracking;
    using Wellezo.Casino.Unity;
    using Wellezo.Casino.Unity.UI.Messaging;
    using Wellezo.Casino.Unity.UI.Popups;
    using Wellezo.Casino.Utility;

    [CasinoFeature("UnifiedMessaging", 0u)]
    public class MessagingManager : AjaxFeature
    {
        private Dictionary<int, CheckableDictionary> popupData;
        private Dictionary<int, string> popupNames;
        private Dictionary<int, Popup> popupsDisplaying;
        private MessagingTrigger currentTrigger;
        private bool zadePopupLoaded;
        public const string Name = "UnifiedMessaging";
        public const string Channel = "MessagingManager";
        public const string CloseStreakPrefix = "MessagingManager.CloseStreak.";
        public const string CloseStreakVersionPrefix = "MessagingManager.CloseStreakVersion.";
        public const string CooldownPrefix = "MessagingManager.Cooldown.";
        public const string CooldownKey = "cooldown";
        public const string TriggerKey = "triggerInfo";
        public const string ScreenLoadKey = "screenLoad";
        public const string LobbyIdleTimeKey = "LobbyIdleTime";
        public const long DefaultIdleTimeInSeconds = 20L;
        private const string PopupDataKey = "popups";
        private const string PopupId = "id";
        private const string TriggerId = "triggerId";
        private const string PrefabName = "prefabName";
        private const string TurnOffCount = "turnOffCount";
        private const string TurnOffVersionCount = "turnOffVersionCount";
        private const string HasCloseButton = "hasXOut";
        private const string OnlyOnInstall = "onlyOnInstall";
        private const string OnlyOnNonInstall = "onlyOnNonInstall";
        private const int DefaultTurnOffCount = -1;
        private const string BuyPageAbandonEventName = "BuyPageAbandon";
        private const string ZTrackPhylymLobby = "lobby";
        private const string ZTrackPhylumRTL = "rtl";
        private const string ZTrackPhylumBuyPageAbandon = "buy_page_abandon";
        private const string ZTrackPhylumAppEntry = "app_entry";

        public MessagingManager()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        public void RequestPopupFromTrigger(MessagingTrigger trigger)
        {
        }

        public void OnLobbyIdle()
        {
        }

        protected override void HandleFailure(AjaxResponse response)
        {
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
        }

        private void OnScreenTransition(string fromScreen, string toScreen)
        {
        }

        public void OnBuyPageDismissed(Popup sender, PopupDismissedEventArgs e)
        {
        }

        private void DoSendRequest()
        {
        }

        private void OnRequestThrottled()
        {
        }

        private void OnUserLogout(User user, User.LogoutReason reason)
        {
        }

        private void GeneratePopup(CheckableDictionary popupInformation)
        {
        }

        private void OnPopupLoaded(string assetName, object asset)
        {
        }

        public void OnPopupDismissed(Popup sender, PopupDismissedEventArgs e)
        {
        }

        private void OnPopupCreated(GameObject popupInstance)
        {
        }

        private void RegisterPopupDisplayedResponseSuccessful(AjaxResponse reponse)
        {
        }

        private void RegisterPopupDisplayedResponseFailure(AjaxResponse reponse)
        {
        }
    }
}
