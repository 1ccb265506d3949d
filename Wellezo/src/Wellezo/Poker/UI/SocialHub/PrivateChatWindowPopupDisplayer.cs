/*
 * Opens the chat popup for the buddy of one friend list row. UpdateFromDictionary stores the row's
 * buddy fields. DisplayPopup overlays the popup at once if private chat is initialized; otherwise
 * it marks the display pending, and the initialization callback registered in Awake shows it
 * later. SetPopupParameters then hands the stored buddy to the created popup.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;
using UnityEngine;
using Wellezo.Casino.PrivateChat;
using Wellezo.Casino;
using Wellezo.Poker.Unity.FriendPresence;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Displays <see cref="PrivateChatWindow"/>.
    /// Add <see cref="PrivateChatWindowPopupDisplayer"/> to any GameObject, specify its id
    /// (<see cref="DynamicPropertiesBoundElement"/>.key) and call <see cref="DynamicPropertiesBoundElement.LoadPropertyValue"/>
    /// to open an instance of <see cref="PrivateChatWindow"/>
    /// </summary>
    public class PrivateChatWindowPopupDisplayer : Behavior, IDictionaryDataBindingUpdater
    {
        /// <summary>
        /// The name of the popup prefab passed to OverlayPopup.
        /// </summary>
        [SerializeField] private string chatPopupPrefabName;

        private string buddyZLiveId;
        private string buddyImageUrl;
        private string buddySnUid;
        /// <summary>
        /// The zid parsed to a number; this is the id the popup receives.
        /// </summary>
        private long buddyZLiveIdLong;

        private bool popupDisplayPending;
        private string buddyStatus;

        private void Awake() 
        {
            // Registers for the feature's initialization so that a display requested earlier can
            // happen once it is ready.
            CasinoApp.Instance.features.Request(PrivateChatFeature.Feature, PrivateChatInitialized);
        }

        private void OnDestroy() 
        {
            // Removes the same handler, so a destroyed row is not called back.
            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(PrivateChatFeature.Feature,
                PrivateChatInitialized);
        }

        /// <summary>
        /// Takes the buddy of the friend list's row.
        /// </summary>
        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
            this.buddyZLiveId = dictionary.GetValueOrDefault<string>(FriendPresenceDataSource.ZidKey);
            this.buddyImageUrl = dictionary.GetValueOrDefault<string>(FriendPresenceDataSource.ImageUrlKey);
            this.buddySnUid = dictionary.GetValueOrDefault<string>(FriendPresenceDataSource.SnUidKey);
            this.buddyStatus = dictionary.GetValueOrDefault<string>(FriendPresenceDataSource.PlayerStatusKey);
            // A zid that is not a number, or is missing, leaves buddyZLiveIdLong as 0, and the
            // popup gets 0.
            long.TryParse(this.buddyZLiveId, out this.buddyZLiveIdLong);
        }

        /// <summary>
        /// Opens the chat window with the buddy over the social hub, once private chat is loaded.
        /// </summary>
        public void DisplayPopup() 
        {
            // Recomputed on every call, so a call after initialization clears any earlier pending
            // flag.
            this.popupDisplayPending = !CasinoApp.Instance.features.IsFeatureInitialized(PrivateChatFeature.Feature);
            if (!this.popupDisplayPending)
            {
                PopupFactory.Instance.OverlayPopup(this.chatPopupPrefabName, this.SetPopupParameters);
            }
        }

        private void PrivateChatInitialized(Feature feature, string name, bool successful)
        {
            // A failed initialization leaves the display pending, and only a requested display is
            // shown.
            if (successful && this.popupDisplayPending)
            {
                this.DisplayPopup();
            }
        }

        private void TrackChatWindowView(Popup sender, PopupDisplayedEventArgs args) 
        {
        }

        private void TrackChatWindowClose(Popup sender, PopupDismissedEventArgs args)
        {
        }

        private void TrackChatWindow(bool view) 
        {
        }

        private void SetPopupParameters(GameObject popupGameObject) 
        {
            // Expects the prefab's root object to carry the PrivateChatWindowPopup.
            var chatWindowPopup = popupGameObject.GetComponent<PrivateChatWindowPopup>();
            chatWindowPopup.Initialize(buddyZLiveIdLong, buddyImageUrl, buddySnUid);
        }
    }
}
