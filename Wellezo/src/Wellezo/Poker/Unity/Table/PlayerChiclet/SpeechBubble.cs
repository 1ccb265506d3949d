/*
 * Shows chat messages for one table seat in a speech bubble. Start asks the feature framework for
 * the SmartfoxChat feature and, once it is delivered, subscribes to its messageReceived event;
 * OnDestroy unsubscribes. The seat comes in through SetSeatNumber from the SeatNumberListener
 * base. Each message for that seat fires the FSM's NewText event and then sets the label.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Chat;
using Wellezo.Poker.UI.Screens;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class SpeechBubble : SeatNumberListener
    {
        private const string EllipsisLocKey = "chatwindow.ellipsis";
        private const string NewMessageEventKey = "NewText";

        public UILabel speechLabel;
        public PlayMakerFSM myFsm;
        public int maxCharacterCount;

        private int seatNumber;
        private SmartfoxChat chat;

        private void Start()
        {
            CasinoApp.Instance.features.GetFeatureSafe<SmartfoxChat>(FeatureInitializedHandler);
        }

        private void FeatureInitializedHandler(Feature feature, string name, bool successful)
        {
            // If the delivered feature is not a SmartfoxChat, chat stays null, no subscription is
            // made, and OnDestroy's null check then skips the unsubscribe.
            chat = feature as SmartfoxChat;

            if (chat != null)
            {
                chat.messageReceived += OnNewMessage;
            }
        }

        private void OnDestroy()
        {
            if (chat != null)
            {
                chat.messageReceived -= OnNewMessage;
            }
        }

        public override void SetSeatNumber(int seatNumber)
        {
            this.seatNumber = seatNumber;
        }

        private void OnNewMessage(MessageReceivedEventArgs eventArgs)
        {
            if (eventArgs.seat == seatNumber)
            {
                string displayText = eventArgs.message;

                // An over-long message is not cut short but replaced whole: with a limit of 40, a
                // 41-character message shows only the localized ellipsis.
                if (displayText.Length > maxCharacterCount)
                {
                    displayText = LocalizationService.Get(EllipsisLocKey);
                }

                myFsm.SendEvent(NewMessageEventKey);
                speechLabel.text = displayText;
            }
        }
    }
}
