/*
 * Adds ZTrack flow counters to BaseMessagingPopup. It counts view after a successful setup, fail
 * followed by a dismiss when the values are absent, close on release of the exit button, and click
 * for dismiss or go-to-destination buttons. Each counter carries the base Popup's triggerPhylum,
 * popupId and the title read from titleTxt.
 */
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
            // The title is read here, so a fail counter, sent before this ever runs, carries a
            // null title.
            this.popupTitle = this.popupValues.GetChecked<string>(PopupTitleKey, string.Empty);
            this.TrackAction(ZtrackGenusView);
        }

        protected override void OnInitializeFailed()
        {
            // Logs, tracks fail, then dismisses, so a popup without values never stays on screen.
            base.OnInitializeFailed();
            this.TrackAction(ZtrackGenusFail);
            this.Dismiss();
        }

        protected override void OnJSONObjectNoVisual(JsonToGameObjectMapping objectMap)
        {
            base.OnJSONObjectNoVisual(objectMap);
        }

        protected override void OnExitButtonPressed(GameObject exitButton, bool isDown)
        {
            // Counts close on release only, before the base class raises the close streak and
            // dismisses.
            if (!isDown)
            {
                this.TrackAction(ZtrackGenusClose);
            }
            base.OnExitButtonPressed(exitButton, isDown);
        }

        protected override void OnDismissAction(GameObject button)
        {
            // Dismisses directly rather than through the base hook, which would also only dismiss.
            this.TrackAction(ZtrackGenusClick);
            this.Dismiss();
        }

        protected override void OnGoToDestinationAction(GameObject button, string destination)
        {
            // The click is counted before the base class dismisses and navigates.
            this.TrackAction(ZtrackGenusClick);
            base.OnGoToDestinationAction(button, destination);
        }

        /// <summary> Counts what the player did with the popup: its trigger's phylum, the popup's id, then the action. </summary>
        private void TrackAction(string action)
        {
            Wellezo.Casino.Tracking.ZTrack.ZTrackPhpWrapper.Instance.AppendCounter(ZtrackCounterFlow, string.Empty, ZtrackKingdomPopupDialog, this.triggerPhylum, this.popupId, this.popupTitle, action);
        }
    }
}
