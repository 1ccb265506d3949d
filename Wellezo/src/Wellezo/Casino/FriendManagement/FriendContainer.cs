/*
 * Groups one friend's data sets under the friend's zid. The name, picture and mobile properties
 * all read baseFriendData, which must be set before they are used.
 */
namespace Wellezo.Casino.FriendManagement
{
    using Wellezo.Casino.Auth;
    using Wellezo.Casino.Zoom;

    public class FriendContainer
    {
        public BaseFriendListData baseFriendData;
        public PokerFriendListData pokerFriendData;
        public ZoomDataTransferObject zoomFriendData;
        public readonly ZLiveId zid;

        public FriendContainer(ZLiveId zid)
        {
            this.zid = zid;
        }

        public string socialMemberId
        {
            get { return zid.stringValue; }
        }

        public string fullName
        {
            // Example: first "Ann" and last "" give "Ann", with the joining space trimmed.
            get { return (baseFriendData.firstName + " " + baseFriendData.lastName).Trim(); }
        }

        public string portraitUrl
        {
            get { return baseFriendData.profilePictureUrl; }
        }

        public bool isMobileUser
        {
            get { return baseFriendData.IsMobileUser; }
        }
    }
}
