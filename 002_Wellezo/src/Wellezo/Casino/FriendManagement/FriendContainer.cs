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
    }
}
