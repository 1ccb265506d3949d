namespace Wellezo.Poker.UI.Messaging
{
    using UnityEngine;
    using Wellezo.Casino.Unity.UI.Messaging;
    using Wellezo.Casino.Utility;

    public class MessagingPopup : BaseMessagingPopup
    {
        protected const string ClassNameDictionaryLeverKey = "feature.UnifiedClient.PopupClassNames";
        protected const string PopupTitleKey = "titleTxt";
        private const string ZtrackCounterFlow = "flow";
        private const string ZtrackKingdomPopupDialog = "popup_dialog";
        private const string ZtrackGenusView = "view";
        private const string ZtrackGenusClose = "close";
        private const string ZtrackGenusClick = "click";
        private const string ZtrackGenusFail = "fail";
        [SerializeField]
        protected GameObject leftButton;
        [SerializeField]
        protected GameObject rightButton;
        protected string popupTitle;

        public MessagingPopup()
        {
        }

        protected override void OnInitializeFinished(CheckableDictionary data)
        {
        }

        protected override void OnInitializeFailed()
        {
        }

        protected override void OnJSONObjectNoVisual(JsonToGameObjectMapping objectMap)
        {
        }

        protected override void OnExitButtonPressed(GameObject exitButton, bool isDown)
        {
        }

        protected override void OnDismissAction(GameObject button)
        {
        }

        protected override void OnGoToDestinationAction(GameObject button, string destination)
        {
        }

        private void TrackAction(string action)
        {
        }
    }
}
