/*
 * Links friend presence from the Zoom server to the player's poker friends. FriendPresenceFeature
 * starts with an Ajax request. On a valid answer it stores the lever flags, fetches the Zoom
 * feature and registers three packet handlers, then loads the friend list and finishes. Each
 * failure along the way finishes initialization as failed. After that, presence and update packets
 * go through UpdateFriend, which updates the matching friend, recounts the online friends,
 * re-sorts the list and raises events. Invitations write the inviter's table into the lobby info.
 * Dispose removes the handlers.
 */
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Network;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table.State;
using Wellezo.Casino;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Platform.Zoom.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility.Sorters;
using Wellezo.Core.Util;
using Wellezo.Poker.Features.Zoom;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.Features.FriendPresence {
    /// <summary>
    /// Two lever flags read from the FP_Key dictionary; the parameterless constructor leaves both
    /// false.
    /// </summary>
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
            // A nonzero int means true: FP_Show 2 gives true, while 0 or a missing key gives
            // false.
            showFriendsListLever = data.GetChecked<int>(ShowFriendsListLeverKey, 0) != 0;
            allowFriendJoinLever = data.GetChecked<int>(AllowFriendJoinLeverKey, 0) != 0;
        }
    }

    [PokerFeature("FriendPresenceFeature")]
    public class FriendPresenceFeature : AjaxFeature, IStateEventHandler {

        /// <summary>
        /// ShowFriendListDependencyCheck uses this name as its featureName.
        /// </summary>
        public const string Name = "FriendPresenceFeature";

        /// <summary>
        /// The log channel for every Logger.Log call in this feature.
        /// </summary>
        public const string Channel = "FriendPresence";

        /// <summary>
        /// Only answers whose data holds this key pass ValidateResponse.
        /// </summary>
        public const string FPResposneKey = "FP_Key";

        /// <summary>
        /// Room ids up to this value count as the lobby: room 1 is the lobby, and room 7 is a
        /// table.
        /// </summary>
        public const int MaxLobbyRoomId = 1;

        /// <summary>
        /// The command name of the Zoom packet sent by InviteFriend.
        /// </summary>
        public const string InviteRequest = "invite";

        /// <summary>
        /// The levers from the last successful answer.
        /// </summary>
        private FriendPresenceData friendPresenceData;

        /// <summary>
        /// Set in OnZoomFeatureRetrieved and set back to null in Dispose; InviteFriend needs it to
        /// be non-null.
        /// </summary>
        private ZoomSession zoomSession;

        /// <summary>
        /// Created in HandleSuccess, before any friend list is sorted.
        /// </summary>
        private IComparer<FriendContainer> sortStrategy;

        /// <summary>
        /// Null until the friend list is retrieved; FindFriend returns null while it is null, so
        /// UpdateFriend only gets past its first check when the list exists.
        /// </summary>
        private List<FriendContainer> pokerFriends;

        /// <summary>
        /// Recomputed only in UpdateFriend, so it stays 0 until the first presence or update packet
        /// for a poker friend.
        /// </summary>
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

        // A friend came online, sat down at a table, watches one, or went away: the friends' banners show these.
        public event ZoomResponseReceived BuddyCameOnline;
        public event ZoomResponseReceived ActiveFriendSitDown;
        public event ZoomResponseReceived ActiveFriendSpectating;
        public event ZoomResponseReceived FriendSitOutOrAway;

        /// <summary>
        /// The user's own id, as the presence server names players.
        /// </summary>
        public string myPlayerId
        {
            // Needs a signed-in user; it reads user data without a null check.
            get { return CasinoApp.Instance.user.userData.zid; }
        }


        /// <summary>
        /// The online friends, in the order of the sort strategy (online first).
        /// </summary>
        public List<FriendContainer> friends
        {
            // Returns the same list object the feature sorts and updates, not a copy, so callers
            // see later changes.
            get { return this.pokerFriends; }
        }

        public int onlineFriendCount
        {
            get { return this.numberOfOnlineFriends; }
        }

        public bool Initialized
        {
            get { return this.isInitialized; }
        }

        /// <summary>
        /// The feature once loaded, or null.
        /// </summary>
        public static FriendPresenceFeature Instance
        {
            // Null when there is no app instance or the feature is not loaded.
            get { return CasinoApp.Instance == null ? null : CasinoApp.Instance.features.GetFeature<FriendPresenceFeature>(); }
        }

        /// <summary>
        /// Takes the poker friends from the friend list again (friends who began to play since), keeping what
        /// the presence server told of each.
        /// </summary>
        public void SearchForInGameFriends()
        {
            FriendListFeature.GetSafe(delegate(Casino.FeatureFramework.Feature feature, string name, bool successful)
            {
                FriendListFeature friendList = feature as FriendListFeature;
                if (successful && friendList != null)
                {
                    List<FriendContainer> found = friendList.GetPokerFriends();
                    // Sorted before it replaces the current list, so the field never holds an
                    // unsorted new list.
                    found.Sort(this.sortStrategy);
                    this.pokerFriends = found;
                }
            });
        }

        /// <summary>
        /// Hands the feature to the handler once it is loaded with its Zoom link and friends.
        /// </summary>
        public static void Create(FeatureInitializedHandler handler)
        {
            CasinoApp.Instance.features.GetFeatureSafe<FriendPresenceFeature>(handler);
        }

        protected override void Dispose(bool disposing)
        {
            // The null check and the reset below mean a second Dispose skips this block.
            if (this.zoomSession != null)
            {
                // Removes the same three handlers that OnZoomFeatureRetrieved registered.
                this.zoomSession.RemoveResponseHandler(Presence.Command, this.OnFriendPresenceReceived);
                this.zoomSession.RemoveResponseHandler(UpdateNotify.Command, this.OnUpdateNotifyReceived);
                this.zoomSession.RemoveResponseHandler(TableInvitation.Command, this.OnTableInvitationReceived);
                this.zoomSession = null;
            }
            base.Dispose(disposing);
        }

        public void Execute(State requestingState, string eventKey, object eventData)
        {
        }

        protected override AjaxRequest GetRequest()
        {
            return new FriendPresenceRequest();
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            // Answers without FP_Key are rejected before HandleSuccess can read them.
            return response.responseData.ContainsKey(FPResposneKey);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            // Reports a failed load with no retry here.
            this.FinishInitialization(false);
        }

        /// <summary>
        /// Keeps the feature's levers, then takes the Zoom link and, after it, the friend list.
        /// </summary>
        protected override void HandleSuccess(AjaxResponse response)
        {
            // A missing FP_Key dictionary becomes an empty one, so both levers read as false.
            this.friendPresenceData = new FriendPresenceData(response.responseData.GetChecked<CheckableDictionary>(FPResposneKey, new CheckableDictionary()));
            this.sortStrategy = new SortOnlineOfflineFriendContainer();
            // Initialization is not finished here; it continues in OnZoomFeatureRetrieved.
            CasinoApp.Instance.features.GetFeatureSafe<PokerZoomFeature>(this.OnZoomFeatureRetrieved);
        }

        /// <summary>
        /// Presence, updates and invitations from the Zoom server are handled from here on.
        /// </summary>
        private void OnZoomFeatureRetrieved(Casino.FeatureFramework.Feature feature, string name, bool successful)
        {
            ZoomFeature zoomFeature = feature as ZoomFeature;
            // No usable session means no handlers are registered and the load fails.
            if (!successful || zoomFeature == null || zoomFeature.zoomSession == null)
            {
                this.FinishInitialization(false);
                return;
            }
            this.zoomSession = zoomFeature.zoomSession;
            // The handlers are in place before the friend list arrives; packets received before
            // then are dropped, because FindFriend finds no one.
            this.zoomSession.AddResponseHandler(Presence.Command, this.OnFriendPresenceReceived);
            this.zoomSession.AddResponseHandler(UpdateNotify.Command, this.OnUpdateNotifyReceived);
            this.zoomSession.AddResponseHandler(TableInvitation.Command, this.OnTableInvitationReceived);
            FriendListFeature.GetSafe(this.OnFriendListFeatureRetrieved);
        }

        private void OnFriendListFeatureRetrieved(Casino.FeatureFramework.Feature feature, string name, bool successful)
        {
            FriendListFeature friendList = feature as FriendListFeature;
            // A failed friend list still finishes the load as successful, with an empty list.
            this.pokerFriends = successful && friendList != null ? friendList.GetPokerFriends() : new List<FriendContainer>();
            this.FinishInitialization(true);
        }

        private void OnLiveJoinComplete(string destination, object data)
        {
        }

        private void OnFriendPresenceReceived(string commandKey, IZoomPacket packet)
        {
            // The cast throws if a packet of another type is delivered for this command.
            Presence presence = (Presence)packet;
            this.UpdateFriend(presence.snUid, zoomData => zoomData.Seed(presence));
        }

        private void OnUpdateNotifyReceived(string commandKey, IZoomPacket packet)
        {
            UpdateNotify update = (UpdateNotify)packet;
            this.UpdateFriend(update.snUid, zoomData => zoomData.Seed(update));
        }

        /// <summary>
        /// snUid names the sender and the invited, joined by '_'; the sender is the one who is not me.
        /// </summary>
        private void OnTableInvitationReceived(string commandKey, IZoomPacket packet)
        {
            TableInvitation invitation = (TableInvitation)packet;
            // Other messages and invitations without ids are ignored.
            if (invitation.message != TableInvitation.TableInviteMessage || invitation.snUid == null)
            {
                return;
            }
            string me = CasinoApp.Instance.user.userData.zid;
            // For example, snUid "111_222" with me "222" looks up only friend 111. Only the first
            // poker friend with presence data is handled, and then the method returns.
            foreach (string id in invitation.snUid.Split('_'))
            {
                // The own id is skipped even if a friend entry matches it.
                FriendContainer friend = id == me ? null : this.FindFriend(id);
                if (friend != null && friend.zoomFriendData != null)
                {
                    Logger.Log(Channel, friend.zid.stringValue, " invites you to room ", friend.zoomFriendData.roomId, " on server ", friend.zoomFriendData.serverId);
                    // The inviter's table is the friend's table the lobby offers to join.
                    LobbyInfo info = LobbyInfo.Parse(CasinoApp.Instance.UserData.LobbyInfo);
                    // Stores the friend's zid, server id and room id under the state machine's
                    // keys.
                    info.FriendsTable = new SerializableDictionary(new Dictionary<string, object> { { PokerStateMachine.FriendZidKey, friend.zid.stringValue },
                        { PokerStateMachine.ServerIdKey, friend.zoomFriendData.serverId }, { PokerStateMachine.RoomIdKey, friend.zoomFriendData.roomId } });
                    // Writes the updated lobby info back as JSON before listeners are told.
                    CasinoApp.Instance.UserData.LobbyInfo = info.ToJson();
                    ZoomResponseReceived handler = this.onInvitationReceived;
                    if (handler != null)
                    {
                        handler(friend.zoomFriendData);
                    }
                    return;
                }
            }
        }

        public void InviteFriend(string zid)
        {
            ZoomRequestPacket invite = new ZoomRequestPacket(InviteRequest);
            invite.parameters["snUid"] = zid;
            invite.parameters["message"] = TableInvitation.TableInviteMessage;
            // Sent over the session from initialization; before that, or after Dispose,
            // zoomSession is null.
            this.zoomSession.SendMessage(invite);
        }

        /// <summary>
        /// Joins the friend's table; a friend who is offline or at no table is absent.
        /// </summary>
        public void JoinFriend(string zid)
        {
            FriendContainer friend = this.FindFriend(zid);
            ZoomDataTransferObject zoomData = friend == null ? null : friend.zoomFriendData;
            // An unknown friend, an offline friend or a friend in room 1 or lower all count as
            // absent, and no join is attempted.
            if (zoomData == null || !zoomData.isOnline || zoomData.roomId <= MaxLobbyRoomId)
            {
                BuddyAbsentOnLiveJoin handler = this.onBuddyAbsent;
                if (handler != null)
                {
                    handler(zid);
                }
                return;
            }
            this.JoinFriend(zid, zoomData.serverId, zoomData.roomId);
        }

        /// <summary>
        /// Joins directly without checking presence; the active session must be a PokerSession for
        /// the cast to succeed.
        /// </summary>
        public void JoinFriend(string snuid, int serverid, int roomid)
        {
            Logger.Log(Channel, "joining ", snuid, " in room ", roomid, " on server ", serverid);
            ((PokerSession)SmartfoxConnectionManager.Instance.activeSession).JoinFriendAtRoom(snuid, serverid, roomid);
        }

        /// <summary>
        /// The poker friend with this zid or uid, or null.
        /// </summary>
        private FriendContainer FindFriend(string snUid)
        {
            // A friend matches on zid or, when base data exists, on Uid; the first match in the
            // list wins.
            return this.pokerFriends == null ? null : this.pokerFriends.Find(f => f.zid.stringValue == snUid || (f.baseFriendData != null && f.baseFriendData.Uid.stringValue == snUid));
        }

        /// <summary>
        /// Seeds the friend's presence, counts the friends online again, sorts them, logs where the friend
        /// is and tells the listeners; someone who is not a poker friend is left out.
        /// </summary>
        private void UpdateFriend(string snUid, System.Action<ZoomDataTransferObject> seed)
        {
            FriendContainer friend = this.FindFriend(snUid);
            if (friend == null)
            {
                return;
            }
            // The friend's first packet creates its presence data and stores it on the friend.
            ZoomDataTransferObject zoomData = friend.zoomFriendData = friend.zoomFriendData ?? new ZoomDataTransferObject();
            // The state before seeding is kept so that the changes below can be detected.
            bool wasOnline = zoomData.isOnline;
            int lastRoomId = zoomData.roomId;
            seed(zoomData);
            // Recounts every poker friend whose presence data says online.
            this.numberOfOnlineFriends = this.pokerFriends.FindAll(f => f.zoomFriendData != null && f.zoomFriendData.isOnline).Count;
            // Sorted after seeding, so the order reflects the new presence.
            this.pokerFriends.Sort(this.sortStrategy);
            string where = !zoomData.isOnline ? "offline" : zoomData.roomId <= MaxLobbyRoomId ? "online in the lobby" : string.Format("online at table {0} ({1} {2}) on server {3}", zoomData.roomId, zoomData.roomDescription, zoomData.roomStakes, zoomData.serverId);
            Logger.Log(Channel, "friend ", zoomData.snUid, " is ", where);
            // Raised for every update, before any change event.
            ZoomResponseReceived handler = this.onZoomResponseReceived;
            if (handler != null)
            {
                handler(zoomData);
            }
            ZoomResponseReceived news = null;
            // Coming online is checked first, so a friend who goes from offline straight to table
            // 9 gets PLAYER_CAME_ONLINE, not PLAYER_SAT_DOWN.
            if (!wasOnline && zoomData.isOnline)
            {
                zoomData.action = ZoomDataTransferObject.Action.PLAYER_CAME_ONLINE;
                news = this.BuddyCameOnline;
            }
            else if (wasOnline && !zoomData.isOnline)
            {
                zoomData.action = ZoomDataTransferObject.Action.PLAYER_AWAY;
                news = this.FriendSitOutOrAway;
            }
            else if (zoomData.isOnline && zoomData.roomId > MaxLobbyRoomId && zoomData.roomId != lastRoomId)
            {
                zoomData.action = ZoomDataTransferObject.Action.PLAYER_SAT_DOWN;
                news = this.ActiveFriendSitDown;
            }
            if (news != null)
            {
                news(zoomData);
            }
        }

        //Events
        public delegate void ZoomResponseReceived(ZoomDataTransferObject zoomData);

        //Events
        public delegate void BuddyAbsentOnLiveJoin(string snuid);

        //Events
        public delegate void BuddySpectatingOnLiveJoin(string snuid);
    }
}
