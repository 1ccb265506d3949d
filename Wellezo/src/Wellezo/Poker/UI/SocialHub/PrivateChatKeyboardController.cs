/*
 * Awake resolves the localized prompt before Start first calls OnInputChanged, so the prompt is
 * ready when it is first applied. Every change, and every submit, then recomputes the input's
 * default text. A submit clears the field before raising MessageEntered, so a handler sees the
 * field already empty.
 */
using UnityEngine;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Controls private chat keyboard: the input field shows its prompt while empty, and a submitted line is handed
    /// on (MessageEntered) and the field emptied.
    /// </summary>
    public class PrivateChatKeyboardController : Behavior
    {
        public delegate void MessageEnteredHandler(string message);

        #region inspector fields
        [SerializeField] private UIInput uiInput;
        [SerializeField] private string inputPromptLocalizationKey;
        #endregion

        private string inputPromptLocalizedText;
        
        public event MessageEnteredHandler MessageEntered;
        
        private void Awake()
        {
            this.inputPromptLocalizedText = LocalizationService.Get(this.inputPromptLocalizationKey);
        }

        private void Start()
        {
            this.OnInputChanged();
        }

        public void OnInputChanged()
        {
            // Once the field has any text the default text is cleared, so the prompt never shows
            // alongside typed text.
            this.uiInput.defaultText = string.IsNullOrEmpty(this.uiInput.value) ? this.inputPromptLocalizedText : string.Empty;
        }

        public void OnInputSubmitted()
        {
            // A null value counts as empty, and trimming makes a line of only spaces empty too;
            // such a line is not raised, though the field is still cleared.
            string message = this.uiInput.value == null ? string.Empty : this.uiInput.value.Trim();
            this.uiInput.value = string.Empty;
            this.OnInputChanged();
            // Copying the event to a local first means an unsubscribe between the check and the
            // call cannot leave a null delegate to invoke.
            MessageEnteredHandler entered = this.MessageEntered;
            if (message.Length > 0 && entered != null)
            {
                entered(message);
            }
        }
    }
}
