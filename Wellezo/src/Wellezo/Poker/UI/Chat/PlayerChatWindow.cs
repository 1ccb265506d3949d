/*
 * Player chat log and send gate. It stores the Smartfox chat feature when the model-ready event
 * arrives and then raises smartfoxReady. SendChatMessage does not send anything itself; it raises
 * chatSent for subscribers, after a cooldown check while the player uses macros. PlayerChatMessage
 * holds a cached name and text for LoadCachedMessages.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.Chat;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

using Wellezo.Poker.Features;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.UI.Chat
{
    public class PlayerChatMessage
    {
        public PlayerChatMessage(string name, string message)
        {
            this.name = name;
            this.message = message;
        }

        public string name{ private set; get;}
        public string message{ private set; get;}
    }

    public class PlayerChatWindow : ChatWindow
    {
        public delegate void ChatSentHandler(string ChatMessage, PlayerChatWindow.ChatMessageType messageType);
        public event ChatSentHandler chatSent;
        public event Action smartfoxReady;

        [SerializeField]
        private string defaultUsername;

        [SerializeField]
        private UILabel windowClosingLabel;

        public bool wasShownByAutoPop = false;

        public enum ChatMessageType
        {
            CustomMessage,
            ChatMacro
        }

        private void Start()
        {
            Wellezo.Casino.CasinoApp.Instance.features.Request(SmartfoxChat.Name, this.SmartfoxChatReady);
        }

        private void OnDestroy()
        {
            if (this.sfxChat != null)
            {
                Wellezo.Casino.CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(SmartfoxChat.Name, this.SmartfoxChatReady);
            }
        }

        public override void AddChatMessage(string name, string message)
        {
            base.AddChatMessage(name, message);
        }
        
        public void LoadCachedMessages(Queue<PlayerChatMessage> chatCache)
        {
            while (chatCache.Count > 0)
            {
                PlayerChatMessage message = chatCache.Dequeue();

                // Drains the queue oldest first and leaves it empty.
                this.AddChatMessage(message.name, message.message);
            }
        }

        public void SmartfoxChatReady(Feature feature, string name, bool successful)
        {
            // Null when the loaded feature is not a SmartfoxChat; smartfoxReady fires either way.
            this.sfxChat = feature as SmartfoxChat;
            
            if (this.smartfoxReady != null)
            {
                this.smartfoxReady();
            }
        }

        public void SendChatMessage(string inputMessage, ChatMessageType messageType)
        {
            // The cooldown applies to every message type while macros are in use; otherwise
            // messages pass straight through.
            if (MyPlayer.UsingMacros)
            {
                const string VipAvatar = "38";

                long serverTime = TimerCore.AskTimer.GetSynchronizedTime();
                // Players with avatar ID "38" wait 15000 between sends and all others 30000, in
                // the units of the synchronized timer. Example: last send at 100000 and now 120000
                // gives a gap of 20000, which blocks a normal player and lets avatar 38 through.
                // Blocked messages are dropped without notice.
                if (serverTime - MyPlayer.LastMacroTime >= (MyPlayer.CachedAvatarID != VipAvatar ? 30000 : 15000))
                {
                    // The timestamp moves only on an allowed send, so blocked attempts do not
                    // extend the wait.
                    MyPlayer.LastMacroTime = serverTime;
                    if (this.chatSent != null)
                    {
                        this.chatSent(inputMessage, messageType);
                    }
                }
            }
            else
            {
                if (this.chatSent != null)
                {
                    this.chatSent(inputMessage, messageType);
                }
            }
        }
    }
}
