using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.FeatureFramework;
using IZoom = Wellezo.Casino.Platform.Zoom.IZoom;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Network;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.Features.FriendPresence {
    public class FriendPresenceData {

        private const string ShowFriendsListLeverKey = "FP_Show";

        private const string AllowFriendJoinLeverKey = "FP_Join";

        public bool showFriendsListLever;

        public bool allowFriendJoinLever;

        public FriendPresenceData()
        {
        }

        public FriendPresenceData(CheckableDictionary data)
        {
        }
    }

    [PokerFeature("FriendPresenceFeature")]
    public class FriendPresenceFeature : AjaxFeature, IStateEventHandler {

        public const string Name = "FriendPresenceFeature";

        public const string Channel = "FriendPresence";

        public const string FPResposneKey = "FP_Key";

        public const int MaxLobbyRoomId = 1;

        private FriendPresenceData friendPresenceData;

        private ZoomSession zoomSession;

        private IComparer<FriendContainer> sortStrategy;

        private List<FriendContainer> pokerFriends;

        private int numberOfOnlineFriends;

        private Dictionary<string, double> internalBuddyBannerTimeout;

        public double timeBetweenBuddyBanners;

        private static Dictionary<string, int> PokerGameIds;

        //Events
        public event ZoomResponseReceived onZoomResponseReceived;

        //Events
        public event ZoomResponseReceived onInvitationReceived;

        //Events
        public event BuddyAbsentOnLiveJoin onBuddyAbsent;

        //Events
        public event BuddySpectatingOnLiveJoin onBuddySpectating;


        protected override void Dispose(bool disposing)
        {
        }

        public void Execute(State requestingState, string eventKey, object eventData)
        {
        }

        protected override void HandleFailure(AjaxResponse response)
        {
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
        }

        private void OnZoomFeatureRetrieved(Casino.FeatureFramework.Feature feature, string name, bool successful)
        {
        }

        private void OnFriendListFeatureRetrieved(Casino.FeatureFramework.Feature feature, string name, bool successful)
        {
        }

        private void OnLiveJoinComplete(string destination, object data)
        {
        }

        private void OnFriendPresenceReceived(string commandKey, IZoomPacket packet)
        {
        }

        private void OnUpdateNotifyReceived(string commandKey, IZoomPacket packet)
        {
        }

        private void OnTableInvitationReceived(string commandKey, IZoomPacket packet)
        {
        }

        public void InviteFriend(string zid)
        {
        }

        public void JoinFriend(string zid)
        {
        }

        public void JoinFriend(string snuid, int serverid, int roomid)
        {
        }

        //Events
        public delegate void ZoomResponseReceived(ZoomDataTransferObject zoomData);

        //Events
        public delegate void BuddyAbsentOnLiveJoin(string snuid);

        //Events
        public delegate void BuddySpectatingOnLiveJoin(string snuid);
    }
}
