/*
 * A pressable macro button whose label text is both what it shows and what it sends; on release it
 * raises OnMacroSelected with the current label text.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.Chat
{
    public class ChatMacro : Behavior
    {
        public delegate void MacroSelectedHandler(string macroText);
        public event MacroSelectedHandler OnMacroSelected;

        public UILabel macroLabel;

        public void Awake()
        {
        }

        public void SetMacroText(string macroText)
        {
            // A null text is logged and ignored, so the label keeps its previous text.
            if (macroText != null)
            {
                macroLabel.text = macroText;
            }
            else
            {
                Loggers.Behavior.Warning("ChatMacro received null macro text."); // Should be checked before by caller.
            }
        }

        private void OnPress(bool isDown)
        {
            // Only the release edge fires, so the event is raised once per tap.
            if (isDown == false)
            {
                if (this.OnMacroSelected != null)
                {
                    this.OnMacroSelected(macroLabel.text);
                }
            }
        }
    }
}
