using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Chat;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Chat;
using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI.Screens
{
    public class ChatWindowButton : Behavior
    {
        private enum ShowType
        {
            None = 0,
            Unhide = 1,
            AutoPop = 2
        }

        private const string ChatWindowPrefabName = "ChatWindowPopup";
        private const int MaxPlayerChatMessages = 30;
        private const int MaxDealerChatMessages = 30;

        public GameObject windowAnchor;
        public SmartfoxChat sfxChat;

        private ChatWindowPopup windowPopup;
        private Queue<PlayerChatMessage> playerChatCache;
        private Queue<string> dealerChatCache;
        private bool isPopupHiding;

        public void Start()
        {
        }

        private void OnPress(bool isDown)
        {
        }

        public void ShowChatWindow(string destination, object data)
        {
        }

        protected void PokerTableFeatureLoaded(Feature feature, string name, bool successful)
        {
        }

        protected void SmartfoxChatReady(Feature feature, string name, bool successful)
        {
        }

        public void ChatMessageReceived(MessageReceivedEventArgs eventArgs)
        {
        }

        public void AddPlayerChatMessage(PlayerChatMessage message)
        {
        }

        public void DealerMessageReceived(string message)
        {
        }

        private void OnDestroy()
        {
        }

        private void ShowChatWindow(ShowType showType)
        {
        }

        private void OnGameEvent(string name, CheckableDictionary data)
        {
        }
    }
}
