/*
 * Switches the chat popup between the player chat view and the macro view, opens the keyboard, and
 * sends analytics for each chat action under the family "chat". Keyboard and chat-sent events are
 * hooked in Awake and the popup's dismiss event in Start. All three are released in OnDestroy.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;

using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI.Chat
{
    public class ChatWindowTracker : Behavior
    {
        public ChatWindowPopup popup;
        public GameObject playerChatObject;
        public GameObject macrosViewObject;
        public ChatKeyboardController keyboardController;
        public PlayerChatWindow playerChatWindow;
        public MacroController chatMacroController;

        private void Awake()
        {
            if (this.keyboardController != null)
            {
                // Keyboard tracking happens through this event rather than in OnKeyboardClick,
                // because EnableKeyboard raises keyboardShown; any other caller of EnableKeyboard
                // is tracked too.
                this.keyboardController.keyboardShown += this.KeyboardShown;
            }

            if (this.playerChatWindow != null)
            {
                this.playerChatWindow.chatSent += this.ChatSent;
            }
        }

        private void Start()
        {
            if (this.popup != null)
            {
                this.popup.dismissed += this.PopupDismissed;
            }
        }

        private void OnDestroy()
        {
            if (this.keyboardController != null)
            {
                this.keyboardController.keyboardShown -= this.KeyboardShown;
            }

            if (this.playerChatWindow != null)
            {
                this.playerChatWindow.chatSent -= this.ChatSent;
            }

            if (this.popup != null)
            {
                this.popup.dismissed -= this.PopupDismissed;
            }
        }

        private void PopupDismissed(Popup sender, PopupDismissedEventArgs eventArgs)
        {
            // Closing the popup is tracked as "closed" no matter how it was dismissed.
            this.TrackAction("chat", "closed");
        }

        public void OnPlayerChatClick()
        {
            if (this.playerChatObject != null)
            {
                NGUITools.SetActive(this.playerChatObject, true);
            }

            if (this.macrosViewObject != null)
            {
                NGUITools.SetActive(this.macrosViewObject, false);
            }

            // Showing player chat hides the macro view, and OnMacroClick does the reverse, so only
            // one of the two views is active.
            this.TrackAction("chat", "player_chat");
        }

        /// <summary>
        /// Only tracked; no view changes here.
        /// </summary>
        public void OnGameActionClick()
        {
            this.TrackAction("chat", "game_action");
        }

        public void OnKeyboardClick()
        {
            if (this.keyboardController != null)
            {
                this.keyboardController.EnableKeyboard();
            }
        }

        public void OnMacroClick()
        {
            if (this.playerChatObject != null)
            {
                NGUITools.SetActive(this.playerChatObject, false);
            }

            if (this.macrosViewObject != null)
            {
                NGUITools.SetActive(this.macrosViewObject, true);
            }

            if (this.chatMacroController != null)
            {
                // LoadMacros returns early after its first run, so repeated clicks only toggle the
                // views and track again.
                this.chatMacroController.LoadMacros();
            }

            this.MacrosShown();
        }

        private void KeyboardShown()
        {
            this.TrackAction("chat", "keyboard");
        }

        public void MacrosShown()
        {
            this.TrackAction("chat", "macros");
        }

        private void ChatSent(string message, PlayerChatWindow.ChatMessageType messageType)
        {
            // Macro sends are tracked as macro_sent and every other message type as message_sent.
            this.TrackAction("chat", messageType == PlayerChatWindow.ChatMessageType.ChatMacro ? "macro_sent" : "message_sent");
        }

        private void TrackAction(string family, string genus)
        {
            this.TrackGenus(family, genus);
        }
    }
}
