using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Controls private chat keyboard.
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
        }

        private void Start()
        {
        }

        public void OnInputChanged()
        {
        }

        public void OnInputSubmitted()
        {
        }
    }
}
