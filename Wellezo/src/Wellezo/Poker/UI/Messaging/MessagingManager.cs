/*
 * Fetches the messaging popups the server picks for a trigger and puts them on screen. Init sets
 * an authentication-complete trigger, and later triggers come from screen transitions, lobby idle
 * and a dismissed buy page. RequestPopupFromTrigger stores and counts each trigger, stops while a
 * PlayerPrefs cooldown for its throttling key runs, and otherwise sends the getMessagingPopups
 * request through the base AjaxFeature. HandleSuccess records the answer's cooldown and passes
 * each popup entry to GeneratePopup, which filters it, stores it by id and loads its prefab.
 * OnPopupCreated matches the new instance to stored data by name, hands over ids and data, and
 * queues it with PopupManager.
 */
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
    using Wellezo.Casino.Unity.UI;

    [CasinoFeature("UnifiedMessaging", 0u)]
    public class MessagingManager : AjaxFeature
    {
        /// <summary>
        /// Popup id to the server entry. Entries are kept until RemoveMessage or logout, even after
        /// their popup is dismissed.
        /// </summary>
        private Dictionary<int, CheckableDictionary> popupData;
        /// <summary>
        /// Popup id to prefab name. OnPopupCreated uses it to match a created instance to its data.
        /// </summary>
        private Dictionary<int, string> popupNames;
        /// <summary>
        /// Popup id to the instance handed to PopupManager. An id is removed when that popup is
        /// dismissed.
        /// </summary>
        private Dictionary<int, Popup> popupsDisplaying;
        /// <summary>
        /// The trigger of the latest request. HandleSuccess stores the answer's cooldown under
        /// whichever trigger is current when the answer arrives.
        /// </summary>
        private MessagingTrigger currentTrigger;
        private bool zadePopupLoaded;
        public const string Name = "UnifiedMessaging";
        public const string Channel = "MessagingManager";
        /// <summary>
        /// The per-popup close streak key is this prefix plus the popup id, written by
        /// BaseMessagingPopup and read in GeneratePopup.
        /// </summary>
        public const string CloseStreakPrefix = "MessagingManager.CloseStreak.";
        public const string CloseStreakVersionPrefix = "MessagingManager.CloseStreakVersion.";
        public const string CooldownPrefix = "MessagingManager.Cooldown.";
        public const string CooldownKey = "cooldown";
        public const string TriggerKey = "triggerInfo";
        public const string ScreenLoadKey = "screenLoad";
        public const string LobbyIdleTimeKey = "LobbyIdleTime";
        /// <summary>
        /// The default for the LobbyIdleTime lever that LobbyIdleTimer waits for.
        /// </summary>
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
        /// <summary>
        /// A turnOffCount of -1 means the close streak never stops the popup.
        /// </summary>
        private const int DefaultTurnOffCount = -1;
        private const string BuyPageAbandonEventName = "BuyPageAbandon";
        private const string ZTrackPhylymLobby = "lobby";
        private const string ZTrackPhylumRTL = "rtl";
        private const string ZTrackPhylumBuyPageAbandon = "buy_page_abandon";
        private const string ZTrackPhylumAppEntry = "app_entry";

        /// <summary> The Ajax action that asks the server for the popups of a trigger. </summary>
        public const string Action = "getMessagingPopups";

        /// <summary>
        /// Static, so listeners can subscribe before any manager exists. It is raised once, on the
        /// first successful answer.
        /// </summary>
        private static FeatureInitializedHandler messagingManagerInitialized;
        /// <summary>
        /// Set on the first successful answer, and cleared in Dispose only when it is still this
        /// instance.
        /// </summary>
        private static MessagingManager initializedManager;

        /// <summary> The manager's first answer is handled; a listener that comes later hears it at once. </summary>
        public static event FeatureInitializedHandler MessagingManagerInitialized
        {
            // A listener added after initialization is called straight away. It also joins the
            // delegate, but the delegate is not raised again afterwards, so it hears exactly once.
            add
            {
                messagingManagerInitialized += value;
                if (initializedManager != null)
                {
                    value(initializedManager, Name, true);
                }
            }
            remove { messagingManagerInitialized -= value; }
        }

        public MessagingManager()
        {
            this.popupData = new Dictionary<int, CheckableDictionary>();
            this.popupNames = new Dictionary<int, string>();
            this.popupsDisplaying = new Dictionary<int, Popup>();
        }

        /// <summary> Logged in: the popups of the authentication trigger; later, each screen transition asks again. </summary>
        protected override void Init()
        {
            // currentTrigger is set before base.Init, and GetRequest reads it.
            this.currentTrigger = new MessagingTrigger(MessagingTrigger.TriggerType.AuthenticationComplete);
            this.currentTrigger.IncrementTotalAttempts();
            // Registers this manager so Service.Get can find it.
            Service.Set(this);
            User.LoggedOut += this.OnUserLogout;
            Wellezo.Casino.Unity.UI.ScreenManager.Instance.onScreenTransition += this.OnScreenTransition;
            // Any request the base class builds from here on has a trigger.
            base.Init();
        }

        protected override void Dispose(bool disposing)
        {
            User.LoggedOut -= this.OnUserLogout;
            Wellezo.Casino.Unity.UI.ScreenManager.Instance.onScreenTransition -= this.OnScreenTransition;
            // A newer manager that has already stored itself is left alone.
            if (initializedManager == this)
            {
                initializedManager = null;
            }
            base.Dispose(disposing);
        }

        protected override AjaxRequest GetRequest()
        {
            // The request body is {"triggerInfo": the trigger's dictionary}.
            return new AjaxActionRequest(Action, new Dictionary<string, object> { { TriggerKey, this.currentTrigger.ToDictionary() } });
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            // An answer counts as valid whenever it has a "popups" key, even an empty list.
            return response.responseData.ContainsKey(PopupDataKey);
        }

        /// <summary> Asks the server for the popups of the trigger, unless a cooldown of the trigger's throttling key runs. </summary>
        public void RequestPopupFromTrigger(MessagingTrigger trigger)
        {
            // With messaging off, the trigger is neither stored nor counted.
            if (!MessagingConfigHelper.isMessagingOn)
            {
                return;
            }
            // The trigger is stored and its attempt counted even when the cooldown then blocks it.
            this.currentTrigger = trigger;
            trigger.IncrementTotalAttempts();
            // The stored value is the end of the cooldown in TimeU.now units, and a key never
            // written reads 0, so it never blocks. For example, an end of 1300 blocks a request at
            // 1200 and lets one at 1300 through.
            if (TimeU.now < PlayerPrefs.GetFloat(CooldownPrefix + trigger.throttlingKey, 0f))
            {
                this.OnRequestThrottled();
                return;
            }
            this.DoSendRequest();
        }

        public void OnLobbyIdle()
        {
            MessagingTrigger trigger = new MessagingTrigger(MessagingTrigger.TriggerType.RealTimeEvent);
            // The lever key doubles as the real-time event name the server receives.
            trigger.realTimeEventName = LobbyIdleTimeKey;
            this.RequestPopupFromTrigger(trigger);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            Wellezo.Core.Util.Log.Warning(Channel, "no messaging popups: {0}", response.message);
            // Only a failure before the first success ends initialization, as unsuccessful. Later
            // failures are just logged.
            if (!this.isInitialized)
            {
                FinishInitialization(false);
            }
        }

        /// <summary> Each popup of the answer is made from its prefab; a cooldown keeps the trigger's next asks back. </summary>
        protected override void HandleSuccess(AjaxResponse response)
        {
            long cooldown = response.responseData.GetChecked<long>(CooldownKey, 0L);
            // A cooldown that is absent or not positive leaves any stored cooldown as it is.
            if (cooldown > 0)
            {
                // With now 1000 and cooldown 300, 1300 is stored under
                // "MessagingManager.Cooldown." plus the throttling key.
                PlayerPrefs.SetFloat(CooldownPrefix + this.currentTrigger.throttlingKey, (float)(TimeU.now + cooldown));
            }

            CheckableList popups = response.responseData.GetChecked<CheckableList>(PopupDataKey, null);
            for (int i = 0; popups != null && i < popups.Count; i++)
            {
                // Entries that are not dictionaries reach GeneratePopup as null.
                this.GeneratePopup(popups[i] as CheckableDictionary);
            }

            if (!this.isInitialized)
            {
                // Initialization finishes before listeners hear of it, and later successes skip
                // this block.
                FinishInitialization(true);
                initializedManager = this;
                if (messagingManagerInitialized != null)
                {
                    messagingManagerInitialized(this, Name, true);
                }
            }
        }

        private void OnScreenTransition(string fromScreen, string toScreen)
        {
            // Registered on ScreenManager in Init, so every screen change asks for popups with its
            // origin and destination.
            MessagingTrigger trigger = new MessagingTrigger(MessagingTrigger.TriggerType.SceneTransition);
            trigger.originScene = fromScreen;
            trigger.destinationScene = toScreen;
            this.RequestPopupFromTrigger(trigger);
        }

        /// <summary>
        /// Matches the Popup dismissed signature, so it can be attached to a buy page's dismissed
        /// event.
        /// </summary>
        public void OnBuyPageDismissed(Popup sender, PopupDismissedEventArgs e)
        {
            MessagingTrigger trigger = new MessagingTrigger(MessagingTrigger.TriggerType.RealTimeEvent);
            trigger.realTimeEventName = BuyPageAbandonEventName;
            this.RequestPopupFromTrigger(trigger);
        }

        private void DoSendRequest()
        {
            this.UpdateFeatureWithRequest();
        }

        /// <summary> The player is done with the message: the server hears that it was accepted, so it does not come again. </summary>
        public void RemoveMessage(string messageId)
        {
            // int.Parse throws a FormatException for a non-numeric id. An id with no stored data
            // sends nothing.
            int id = int.Parse(messageId);
            CheckableDictionary data;
            if (this.popupData.TryGetValue(id, out data))
            {
                // The trigger id comes from the stored entry, or 0. The popup itself is not
                // dismissed, and popupsDisplaying is not changed.
                new RegisterPopupDisplayedRequest(id, data.GetChecked<int>(TriggerId, 0), RegisterPopupDisplayedRequest.CallbackAction.Accepted).Send();
                this.popupData.Remove(id);
                this.popupNames.Remove(id);
            }
        }

        private void OnRequestThrottled()
        {
            Wellezo.Core.Util.Log.Debug(Channel, "trigger {0} throttled", this.currentTrigger.triggerType);
        }

        private void OnUserLogout(User user, User.LogoutReason reason)
        {
            // The popups are copied to a list first, because Dismiss can call OnPopupDismissed,
            // which removes from popupsDisplaying while the loop would still be reading it.
            foreach (Popup popup in new List<Popup>(this.popupsDisplaying.Values))
            {
                popup.Dismiss();
            }
            this.popupData.Clear();
            this.popupNames.Clear();
            this.popupsDisplaying.Clear();
        }

        /// <summary>
        /// A popup the player has closed turnOffCount times in a row (-1: never turned off), one already showing, or one
        /// without a prefab is not made again.
        /// </summary>
        private void GeneratePopup(CheckableDictionary popupInformation)
        {
            // Entries without an id all get -1.
            int id = popupInformation.GetChecked<int>(PopupId, BaseMessagingPopup.PopupIdNotAvailable);
            string prefabName = popupInformation.GetChecked<string>(PrefabName, null);
            int turnOffCount = popupInformation.GetChecked<int>(TurnOffCount, DefaultTurnOffCount);
            // For example, turnOffCount 3 with a stored streak of 3 skips the popup, while
            // turnOffCount -1 ignores the streak. An empty prefab name, or an id already on
            // screen, is also skipped.
            if (string.IsNullOrEmpty(prefabName) || this.popupsDisplaying.ContainsKey(id)
                || (turnOffCount != DefaultTurnOffCount && PlayerPrefs.GetInt(CloseStreakPrefix + id, 0) >= turnOffCount))
            {
                return;
            }

            // Stored data for an id that is not on screen is replaced by the newer entry.
            this.popupData[id] = popupInformation;
            this.popupNames[id] = prefabName;
            UnityPrefabLoader.Load(prefabName, this.OnPopupLoaded);
        }

        /// <summary> A campaign whose prefab does not load (no popup in it: missing art is a blank object) is logged and passed over; the others still show. </summary>
        private void OnPopupLoaded(string assetName, object asset)
        {
            // The true argument makes the search include inactive children.
            if (((GameObject)asset).GetComponentInChildren<Popup>(true) == null)
            {
                Wellezo.Core.Util.Log.Warning(Channel, "no popup prefab {0}: its campaign is passed over", assetName);
                return;
            }
            // The prefab goes to PopupFactory, and the instance comes back in OnPopupCreated.
            PopupFactory.Instance.CreatePopup((GameObject)asset, this.OnPopupCreated);
        }

        public void OnPopupDismissed(Popup sender, PopupDismissedEventArgs e)
        {
            // The pairs are copied first because entries are removed inside the loop. Every id
            // mapped to the sender is removed.
            foreach (KeyValuePair<int, Popup> pair in new List<KeyValuePair<int, Popup>>(this.popupsDisplaying))
            {
                if (pair.Value == sender)
                {
                    // popupData and popupNames keep the id, so a later instance of the same prefab
                    // can take this id's data again.
                    this.popupsDisplaying.Remove(pair.Key);
                }
            }
        }

        /// <summary> The new popup takes the data of the first asked popup of its prefab that is not made yet (its ids, where it takes them), then waits its turn. </summary>
        private void OnPopupCreated(GameObject popupInstance)
        {
            Popup popup = popupInstance.GetComponentInChildren<Popup>();
            IDelayDisplayRegistration registration = popup as IDelayDisplayRegistration;
            // Matching is by name prefix. For example, an instance named "PromoGold(Clone)" also
            // matches data whose prefab name is "Promo".
            foreach (KeyValuePair<int, string> pair in this.popupNames)
            {
                if (this.popupsDisplaying.ContainsKey(pair.Key) || !popupInstance.name.StartsWith(pair.Value))
                {
                    continue;
                }

                CheckableDictionary data = this.popupData[pair.Key];
                // The id is marked as on screen before initialization, so another instance cannot
                // take the same data.
                this.popupsDisplaying[pair.Key] = popup;
                if (registration != null)
                {
                    // The ids are set before InitializeFromData, so streak keys and reports use
                    // them.
                    registration.SetPopupId(pair.Key);
                    registration.SetTriggerId(data.GetChecked<int>(TriggerId, 0));
                }
                popup.dismissed += this.OnPopupDismissed;
                if (popup is BaseMessagingPopup)
                {
                    ((BaseMessagingPopup)popup).InitializeFromData(data);
                }
                // The popup may wait behind others in the queue. Its displayed report comes from
                // OnDisplayed when it actually shows.
                PopupManager.Instance.EnqueuePopup(popup);
                PopupManager.Instance.DisplayNextPopup();
                // Each instance takes one id. An instance with no unclaimed match is neither
                // initialized nor queued.
                return;
            }
        }

        private void RegisterPopupDisplayedResponseSuccessful(AjaxResponse reponse)
        {
            Wellezo.Core.Util.Log.Debug(Channel, "registered {0}", reponse.action);
        }

        private void RegisterPopupDisplayedResponseFailure(AjaxResponse reponse)
        {
            Wellezo.Core.Util.Log.Warning(Channel, "register failed: {0}", reponse.message);
        }
    }
}
