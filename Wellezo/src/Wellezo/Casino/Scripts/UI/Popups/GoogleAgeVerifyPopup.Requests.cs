using System.Collections;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Messaging;

namespace Wellezo.Casino.Scripts.UI.Popups
{
    /// <summary>
    /// The server's answer to the age check: a verified age unlocks the game (the messaging popups come back),
    /// else it stays locked; the popup's FSM hears which.
    /// </summary>
    public partial class GoogleAgeVerifyPopup
    {
        public const string VerifiedKey = "verified";

        private void GoogleAgeCallback(CheckableDictionary result)
        {
            if (result.GetValueOrDefault<bool>(VerifiedKey, false))
            {
                MessagingConfigHelper.TurnMessagingOn();
                this.fsm.SendEvent(ProcessedGoogleAgeVerifyAjaxUnlockedEvent);
            }
            else
            {
                this.fsm.SendEvent(ProcessedGoogleAgeVerifyAjaxLockedEvent);
            }
        }

        /// <summary> A popup that could not be set up closes, after the frame it came in. </summary>
        private IEnumerator CloseFSM()
        {
            yield return null;
            this.Dismiss();
        }
    }
}
