using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.UI.Popups
{
    public class TableInvitePopup : OneButtonPopup
    {
        // Use this for initialization
        public override void Start()
        {
            base.Start();
            //Call the social interface to request facebook friends in our game.  This data gets cached by the Social Service interface.
            //regardless, we need to render text to display the value of the number of speed wheel tickets you get from sending out a request.
            Service.Get<SocialServiceInterface>()
                   .RequestService.RetrieveFriendsAppInstall(OnFriendListRetrieved, XPromo.InGame.PopupName);
        }

        private void OnFriendListRetrieved(Feature feature, string name, bool success)
        {
            SmartfoxTablePanel table = Find<SmartfoxTablePanel>();
            string spinsToAwardPerInvite =
                Service.Get<NewXPManager>().GetChallengeActionValue(table.packetData.HandId, "POPUP_INVITE_TO_TABLE");
            UpdateReward(spinsToAwardPerInvite);
        }

        /// <summary>
        /// Called when the invite button gets pressed.
        /// </summary>
        public void InviteButtonPressed()
        {
            OneButtonPressed(null);

            //Call the analytics wrapper
            InGameAnalyticsWrapper.ReportTableFull(false);
        }

        public void OnClose()
        {
            Report((int) SocialEvents.InGameInvite.Report.Cancelled);
        }
    }
}
