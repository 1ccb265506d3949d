/*
 * Opens the table chat window and keeps the chat lines it missed. Start makes two bounded caches
 * and requests the table and chat features. Once the chat feature is ready, player and dealer
 * lines flow into the caches and, while the window is shown, straight into it. Opening the window
 * finds or builds it under windowAnchor, loads both caches and routes the lines the player sends
 * to the table state machine. The window opens from a button release, from ReopenChatWindow or as
 * a destination. The table feature, once loaded, also supplies the names of the players who sent
 * lines.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Chat;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Chat;
using Wellezo.Poker.UI.Popups;
using Wellezo.Casino;
using Wellezo.Core.Util;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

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
        /// <summary>
        /// Each cache keeps at most this many lines, dropping the oldest first.
        /// </summary>
        private const int MaxPlayerChatMessages = 30;
        private const int MaxDealerChatMessages = 30;

        public GameObject windowAnchor;
        public SmartfoxChat sfxChat;

        private ChatWindowPopup windowPopup;
        private Queue<PlayerChatMessage> playerChatCache;
        private Queue<string> dealerChatCache;
        /// <summary>
        /// IsWindowShown treats a true value as hidden; opening the window clears it.
        /// </summary>
        private bool isPopupHiding;
        private PokerTableFeature tableFeature;

        public void Start()
        {
            this.playerChatCache = new Queue<PlayerChatMessage>();
            this.dealerChatCache = new Queue<string>();
            CasinoApp.Instance.features.Request(PokerTableFeature.Name, this.PokerTableFeatureLoaded);
            CasinoApp.Instance.features.Request(SmartfoxChat.Name, this.SmartfoxChatReady);
        }

        private void OnPress(bool isDown)
        {
            // Opens on release, not on press.
            if (!isDown)
            {
                this.ShowChatWindow(ShowType.Unhide);
            }
        }

        /// <summary>
        /// Shows the chat window of the table screen's chat button again.
        /// </summary>
        public static void ReopenChatWindow()
        {
            // Takes the first active ChatWindowButton Unity finds; nothing happens if the scene
            // has none.
            ChatWindowButton button = FindObjectOfType<ChatWindowButton>();
            if (button != null)
            {
                button.ShowChatWindow(ShowType.Unhide);
            }
        }

        public void ShowChatWindow(string destination, object data)
        {
            // The destination and data are not used; any destination call just opens the window.
            this.ShowChatWindow(ShowType.Unhide);
        }

        protected void PokerTableFeatureLoaded(Feature feature, string name, bool successful)
        {
            if (successful)
            {
                this.tableFeature = (PokerTableFeature)feature;
            }
            // Each handler removes itself after its first call, whether or not the feature loaded.
            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(name, this.PokerTableFeatureLoaded);
        }

        protected void SmartfoxChatReady(Feature feature, string name, bool successful)
        {
            if (successful)
            {
                this.sfxChat = (SmartfoxChat)feature;
                // Removing before adding keeps a second ready call from subscribing twice.
                this.sfxChat.messageReceived -= this.ChatMessageReceived;
                this.sfxChat.messageReceived += this.ChatMessageReceived;
                this.sfxChat.dealerMessageReceived -= this.DealerMessageReceived;
                this.sfxChat.dealerMessageReceived += this.DealerMessageReceived;
            }
            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(name, this.SmartfoxChatReady);
        }

        /// <summary>
        /// A player's line goes to the player window under the name of the player at the table who sent it; a
        /// dealer line to the dealer window.
        /// </summary>
        public void ChatMessageReceived(MessageReceivedEventArgs eventArgs)
        {
            if (eventArgs.messageType == ChatMessage.MessageType.Dealer)
            {
                this.DealerMessageReceived(eventArgs.message);
                return;
            }
            // With no table or state machine, or no player for that chat id, the line is shown
            // with an empty name.
            PlayerData sender = this.tableFeature != null && this.tableFeature.tableStateMachine != null ? this.tableFeature.tableStateMachine.table.GetPlayerByChatId(eventArgs.senderId) : null;
            this.AddPlayerChatMessage(new PlayerChatMessage(sender != null ? sender.name : string.Empty, eventArgs.message));
        }

        /// <summary>
        /// Shown at once while the window is open, else kept (the latest MaxPlayerChatMessages) until it opens.
        /// </summary>
        public void AddPlayerChatMessage(PlayerChatMessage message)
        {
            this.playerChatCache.Enqueue(message);
            // E.g. a 31st line drops the oldest, leaving 30; the whole cache is then reloaded into
            // an open window.
            while (this.playerChatCache.Count > MaxPlayerChatMessages)
            {
                this.playerChatCache.Dequeue();
            }
            if (this.IsWindowShown())
            {
                this.windowPopup.GetComponentInChildren<PlayerChatWindow>(true).LoadCachedMessages(this.playerChatCache);
            }
        }

        public void DealerMessageReceived(string message)
        {
            this.dealerChatCache.Enqueue(message);
            while (this.dealerChatCache.Count > MaxDealerChatMessages)
            {
                this.dealerChatCache.Dequeue();
            }
            if (this.IsWindowShown())
            {
                this.windowPopup.GetComponentInChildren<DealerChatWindow>(true).LoadCachedMessages(this.dealerChatCache);
            }
        }

        private void OnDestroy()
        {
            if (this.sfxChat != null)
            {
                this.sfxChat.messageReceived -= this.ChatMessageReceived;
                this.sfxChat.dealerMessageReceived -= this.DealerMessageReceived;
            }
            if (this.windowPopup != null)
            {
                this.windowPopup.GetComponentInChildren<PlayerChatWindow>(true).chatSent -= this.ChatSent;
            }
        }

        /// <summary>
        /// Opens the chat window under windowAnchor (the one the scene holds there, else one made from the
        /// ChatWindowPopup prefab), shows the lines kept while it was closed, and sends what the player types
        /// to the table.
        /// </summary>
        private void ShowChatWindow(ShowType showType)
        {
            if (this.windowPopup == null && this.windowAnchor != null)
            {
                // true also finds an inactive popup already under the anchor; the prefab is loaded
                // only when none is there.
                this.windowPopup = this.windowAnchor.GetComponentInChildren<ChatWindowPopup>(true);
                GameObject prefab = this.windowPopup == null ? Resources.Load(ChatWindowPrefabName) as GameObject : null;
                if (prefab != null)
                {
                    // NGUITools.AddChild instantiates the prefab as a child of windowAnchor.
                    this.windowPopup = NGUITools.AddChild(this.windowAnchor, prefab).GetComponent<ChatWindowPopup>();
                }
            }
            if (this.windowPopup == null)
            {
                // Without an anchor, an existing popup or a loadable prefab, the call ends with a
                // warning and nothing opens.
                Log.ChannelWarning("ChatWindowButton", "no chat window to show");
                return;
            }
            // Cleared before activation, so IsWindowShown counts the window as open from here on.
            this.isPopupHiding = false;
            NGUITools.SetActive(this.windowPopup.gameObject, true);
            PlayerChatWindow playerWindow = this.windowPopup.GetComponentInChildren<PlayerChatWindow>(true);
            playerWindow.wasShownByAutoPop = showType == ShowType.AutoPop;
            playerWindow.numberOfChatMessages = MaxPlayerChatMessages;
            this.windowPopup.GetComponentInChildren<DealerChatWindow>(true).numberOfChatMessages = MaxDealerChatMessages;
            // Unsubscribing first means repeated openings leave just one ChatSent handler.
            playerWindow.chatSent -= this.ChatSent;
            playerWindow.chatSent += this.ChatSent;
            // Both windows load the full caches, so lines received while the window was closed
            // appear now.
            playerWindow.LoadCachedMessages(this.playerChatCache);
            this.windowPopup.GetComponentInChildren<DealerChatWindow>(true).LoadCachedMessages(this.dealerChatCache);
        }

        private bool IsWindowShown()
        {
            // All three must hold: a popup exists, it is active in the hierarchy, and it is not
            // being hidden.
            return this.windowPopup != null && this.windowPopup.gameObject.activeInHierarchy && !this.isPopupHiding;
        }

        /// <summary>
        /// A typed line or macro goes to the table state as its chat event.
        /// </summary>
        private void ChatSent(string message, PlayerChatWindow.ChatMessageType messageType)
        {
            // Lines sent before the table feature and its state machine exist are dropped; the
            // message type is not passed on.
            if (this.tableFeature != null && this.tableFeature.tableStateMachine != null)
            {
                this.tableFeature.tableStateMachine.SendEvent(GameEvent.GAME_CHAT.ToString(), message);
            }
        }

        private void OnGameEvent(string name, CheckableDictionary data)
        {
        }
    }
}
