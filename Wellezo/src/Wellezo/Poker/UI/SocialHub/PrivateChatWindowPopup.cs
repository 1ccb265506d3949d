/*
 * A popup that holds one private chat window. Initialize passes the buddy's id to the tracker and
 * the id plus image to the window controller. The close button dismisses the popup.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Profile;

namespace Wellezo.Poker.UI.SocialHub
{
    public class PrivateChatWindowPopup : Popup
    {
        public const string PrefabName = "PrivateChatWindowPopup";

        #region inspector fields
        [SerializeField] private PrivateChatWindowController windowController;
        [SerializeField] private ReportAbuseButton abuseButton;
        [SerializeField] private PrivateChatWindowPopupTracker tracker;
        #endregion

        private void Awake() 
        {
        }

        public void Initialize(long buddyZLiveId, string buddyImageUrl, string buddySnUid)
        {
            // The tracker keeps the id as text, replacing its "unknown" default.
            this.tracker.buddyZLiveId = buddyZLiveId.ToString();
            this.windowController.Initialize(buddyZLiveId, buddyImageUrl);
        }

        public void CloseButtonPressed() 
        {
            this.Dismiss();
        }
    }
}
