/*
 * Builds the macro buttons from the cached macros response and routes a pressed macro to
 * PlayerChatWindow.SendChatMessage as a ChatMacro message. LoadMacros does its work only once,
 * guarded by areMacrosLoaded, so repeated view switches do not add buttons or subscriptions twice.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;

using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI.Chat
{
    public class MacroController : Behavior
    {
        private bool areMacrosLoaded = false;
       
        private List<ChatMacro> chatMacroButtons;

        public UITable macroGrid;
        public GameObject chatMacroPrefab;
        public PlayerChatWindow playerChatWindow;
        public ChatWindowPopup chatWindowPopup;

        public void Awake()
        {
            chatMacroButtons = new List<ChatMacro>();
        }

        public void OnDestroy()
        {
            // Assumes every child of the grid carries a ChatMacro, since each one is unsubscribed
            // without a null check.
            int childCount = macroGrid.transform.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                ChatMacro chatMacro = macroGrid.transform.GetChild(i).GetComponent<ChatMacro>();
                chatMacro.OnMacroSelected -= this.SendMacroMessage;
            }
        }

        public void SendMacroMessage(string message)
        {
            playerChatWindow.SendChatMessage(message, PlayerChatWindow.ChatMessageType.ChatMacro);
        }

        public void LoadMacros()
        {
            if (areMacrosLoaded)
            {
                return;
            }

            // With no cached response no buttons are created, and every slot counts as past the
            // macro list.
            List<string> macros = playerChatWindow.sfxChat != null ? playerChatWindow.sfxChat.chatMacros : null;
            if (macros != null)
            {
                foreach (string macro in macros)
                {
                    this.AddMacro(macro);
                }
            }

            int newListCount = macros != null ? macros.Count : 0;
            // Read after the AddMacro calls, so it is the number of buttons including those just
            // created.
            int oldListCount = chatMacroButtons.Count;
            for (int i = 0; i < 12; ++i)
            {
                // Slots past the existing buttons get a new button, so the loop always visits 12 slots
                // even when fewer buttons exist.
                if (i >= oldListCount)
                {
                    this.AddMacro(string.Empty);
                }
                ChatMacro chatMacro = chatMacroButtons[i];

                // Slots beyond the macro count get the translated default text at font size 20.
                if (i >= newListCount)
                {
                    chatMacro.macroLabel.fontSize = 20;
                    chatMacro.SetMacroText(Wellezo.Casino.Localization.LocalizationService.Get("new_chat_macro_default_options"));
                }

                // Only the first index of each button subscribes, so each existing button is
                // hooked once per load.
                if (i < oldListCount)
                {
                    chatMacro.OnMacroSelected += this.SendMacroMessage;
                }
            }

            areMacrosLoaded = true;
        }

        private void AddMacro(string text)
        {
            GameObject macroObject = NGUITools.AddChild(macroGrid.gameObject, chatMacroPrefab);

            ChatMacro chatMacro = macroObject.GetComponent<ChatMacro>();
            chatMacro.SetMacroText(text);

            chatMacroButtons.Add(chatMacro);
        }
    }
}
