using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.FeatureFramework;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.Features.Zoom
{
    [PokerFeature("Zoom")]
    public class PokerZoomFeature : ZoomFeature
    {
        public const string Channel = "PokerZoomFeature";

        private const string AppIdKey = "AppId";

        /// <summary>
        /// The Zoom server's requests: the login that opens the connection and where the user now is.
        /// </summary>
        public const string LoginRequest = "login";

        public const string UpdateRequest = "update";

        private JoinOk joinedRoom;

        /// <summary>
        /// Raised when a new game-server session becomes the active one: the user's session changed.
        /// </summary>
        public event FeatureRegistry.FeaturesRefreshedHandler RefreshZoom;

        /// <summary>
        /// Whether the EP gave the Zoom server's connection details (host, port and hash).
        /// </summary>
        public bool HasMeta
        {
            get { return this.isZoomEPRequestFinished; }
        }

        private System.Action joinScreenRefreshCommand;

        /// <summary>
        /// What the join screen does once the Zoom server's details for a join are there.
        /// </summary>
        public void RegisterJoinScreenrefeshCommand(System.Action command)
        {
            this.joinScreenRefreshCommand = command;
        }

        public void UnregisterJoinScreenrefeshCommand()
        {
            this.joinScreenRefreshCommand = null;
        }

        /// <summary>
        /// The join screen's command runs when the Zoom server's details are there; else the connection cycle
        /// starts again to get them.
        /// </summary>
        public void SendGetJoinMetaRequest()
        {
            if (this.HasMeta && this.joinScreenRefreshCommand != null)
            {
                this.joinScreenRefreshCommand();
            }
            else if (!this.HasMeta)
            {
                this.StartZoomCycle();
            }
        }

        /// <summary>
        /// Starts the connection cycle again: a full count of attempts, and a connection when there is none.
        /// </summary>
        public void StartZoomCycle()
        {
            this.connectionRetryAttempt = 0;
            this.ConnectToZoom();
        }

        /// <summary>
        /// Follows the active game-server session, so that each room joined is told to the Zoom server.
        /// </summary>
        protected override void Init()
        {
            SmartfoxConnectionManager.Instance.newActiveSession += this.OnNewSmartfoxConnection;
            this.OnNewSmartfoxConnection(null, SmartfoxConnectionManager.Instance.activeSession);
            base.Init();
        }

        protected override void Dispose(bool disposing)
        {
            SmartfoxConnectionManager.Instance.newActiveSession -= this.OnNewSmartfoxConnection;
            this.OnNewSmartfoxConnection(SmartfoxConnectionManager.Instance.activeSession, null);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Logs in with the user's zid, name and the hash the EP gave, names the friends whose presence the
        /// user follows, then says where the user is.
        /// </summary>
        protected override void SendConnectionRequest()
        {
            UserData user = CasinoApp.Instance.user.userData;
            ZoomRequestPacket login = new ZoomRequestPacket(LoginRequest);
            login.parameters["zid"] = user.zid;
            login.parameters["name"] = string.IsNullOrEmpty(user.firstName) ? user.zid : (user.firstName + " " + user.lastName).Trim();
            login.parameters["hash"] = this.hash;
            login.parameters["timestamp"] = this.timestamp;
            login.parameters[AppIdKey] = CasinoApp.Instance.name;
            List<string> friends = new List<string>();
            if (this.friendListFeature != null)
            {
                foreach (FriendContainer friend in this.friendListFeature.GetFriends())
                {
                    friends.Add(friend.zid.stringValue);
                }
            }
            login.parameters["friends"] = friends;
            this.zoomSession.SendMessage(login);
            this.SendUpdatePacket();
        }

        /// <summary>
        /// Tells the Zoom server the game server and room the user is in, with the room's game type and
        /// stakes; none while the user is in no room.
        /// </summary>
        public void SendUpdatePacket()
        {
            ZoomSession session = this.zoomSession;
            PokerSession pokerSession = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
            if (session == null || !session.isConnected)
            {
                return;
            }
            ZoomRequestPacket update = new ZoomRequestPacket(UpdateRequest);
            update.parameters["serverId"] = pokerSession == null ? 0 : pokerSession.currentServerId;
            update.parameters["roomId"] = this.joinedRoom == null ? 0 : this.joinedRoom.roomId;
            update.parameters["roomDescription"] = this.joinedRoom == null ? string.Empty : this.joinedRoom.gameType;
            update.parameters["roomStakes"] = this.joinedRoom == null ? string.Empty : this.joinedRoom.smallBlind + "/" + this.joinedRoom.bigBlind;
            session.SendMessage(update);
            if (CasinoApp.Instance.UserData != null)
            {
                LobbyInfo info = LobbyInfo.Parse(CasinoApp.Instance.UserData.LobbyInfo);
                info.tableId = this.joinedRoom == null ? 0 : this.joinedRoom.roomId;
                CasinoApp.Instance.UserData.LobbyInfo = info.ToJson();
            }
        }

        private void OnNewSmartfoxConnection(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            if (oldSession != null)
            {
                oldSession.RemoveGlobalResponseHandler(this.OnSmartfoxPacket);
            }
            if (newSession != null)
            {
                newSession.AddGlobalResponseHandler(this.OnSmartfoxPacket);
                FeatureRegistry.FeaturesRefreshedHandler refreshZoom = this.RefreshZoom;
                if (refreshZoom != null)
                {
                    refreshZoom(FeatureRefreshReason.UserSessionChanged);
                }
            }
        }

        private void OnSmartfoxPacket(string commandKey, ISmartFoxPacket packet)
        {
            if (commandKey == JoinOk.Command)
            {
                this.joinedRoom = (JoinOk)packet;
                this.SendUpdatePacket();
            }
        }
    }
}
