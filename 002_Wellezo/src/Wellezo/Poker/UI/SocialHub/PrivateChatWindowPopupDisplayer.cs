using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;
using UnityEngine;
using Wellezo.Casino.PrivateChat;
using Wellezo.Casino;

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
        [SerializeField] private string chatPopupPrefabName;

        private string buddyZLiveId;
        private string buddyImageUrl;
        private string buddySnUid;
        private long buddyZLiveIdLong;

        private bool popupDisplayPending;
        private string buddyStatus;

        private void Awake() 
        {
            CasinoApp.Instance.features.Request(PrivateChatFeature.Feature, PrivateChatInitialized);
        }

        private void OnDestroy() 
        {
            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(PrivateChatFeature.Feature,
                PrivateChatInitialized);
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
        }

        public void DisplayPopup() 
        {
        }

        private void PrivateChatInitialized(Feature feature, string name, bool successful)
        {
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
            var chatWindowPopup = popupGameObject.GetComponent<PrivateChatWindowPopup>();
            chatWindowPopup.Initialize(buddyZLiveIdLong, buddyImageUrl, buddySnUid);
        }
    }
}
