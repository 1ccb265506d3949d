using System.Collections.Generic;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FriendManagement;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Poker.Requests.ChipGifts;
using Wellezo.Poker.Unity.UserList;

namespace Wellezo.Poker.UI.Popups
{
    public class SendChipGiftsPopup : OneButtonPopup
    {
        public delegate void GiftsSentHandler(int numFriendsSelected);
        public event GiftsSentHandler giftsSent;

        Dictionary<string, FriendContainer> friendsCanGift = null;

        public UserListDataSource dataSource;

        public GetUsersSentChipGiftsRequest inflightRequest;

        public UILabel noFriendsLabel;

        /// <summary>
        /// The result key used in server responses.
        /// </summary>
        private const string ResultKey = "res";

        private HashSet<string> zLiveIdsToGift = null;

        public void Awake()
        {
        }

        public override void Start()
        {
        }

        public override void OnDestroy()
        {
        }


        /// <summary>
        /// Method called on click of the close button.
        /// </summary>
        public void OnClose()
        {
        }

        /// <summary>
        /// Method called on failure of RequestUsersSentChipGifts
        /// </summary>
        /// <param name="response"> EPRespone</param>
        public void HandleUsersSentChipGiftsRequestFailure(EPResponse response)
        {
        }


        /// <summary>
        /// Handles the users sent chip gifts request success.
        /// adds user buddies as a dictionary and is used for this system
        /// </summary>
        /// <param name="response">Response from server.</param>
        public void HandleUsersSentChipGiftsRequestSuccess(EPResponse response)
        {
        }

        /// <summary>
        /// Selecteds the users updated.
        /// </summary>
        /// <param name="zLiveIds">Z live identifiers.</param>
        public void SelectedUsersUpdated(HashSet<string> zLiveIds)
        {
            this.zLiveIdsToGift = zLiveIds;
        }

        /// <summary>
        /// Raises the send gifts button pressed event.
        /// </summary>
        public void SendGiftsButtonPressed()
        {
            this.SendChipGifts(this.zLiveIdsToGift);
        }

        /// <summary>
        /// Sends the chip gifts.
        /// </summary>
        /// <param name="zLiveIds">Z live identifiers.</param>
        public void SendChipGifts(HashSet<string> zLiveIds)
        {
            string[] zids = new List<string>(zLiveIds).ToArray();
            Wellezo.Casino.CasinoApp.Instance.features.Request<ChipGiftsFeature>(ChipGiftsFeature.Name, (feature, name, successful) =>
            {
                ((ChipGiftsFeature)feature).SendChipGifts(zids);
                if (this.giftsSent != null)
                {
                    this.giftsSent(zids.Length);
                }
            });
        }
    }
}
