/*
 * Feature that holds a ZoomSession plus the connection details taken from its EP response: host,
 * port, and a raw hash that splits on ':' into a hash and a timestamp. Connect, disconnect and
 * error handlers are added to and removed from the session as a group. The retry count, attempt
 * limit and delay fields back reconnection, and the lever keys name the remote settings for
 * heartbeat, attempt limit and delay. It also keeps the friend list feature, delivered to a
 * callback with a success flag. Each subclass supplies its own connection request.
 */
namespace Wellezo.Casino.Zoom
{
    using System;
    using System.Threading;
    using UnityEngine;
    using Wellezo.Casino;
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.FriendManagement;
    using Wellezo.Casino.Network;
    using Wellezo.Casino.Platform;
    using Wellezo.Casino.Platform.Zoom;
    using Wellezo.Casino.Platform.Zoom.Packets;
    using Wellezo.Casino.Platform.Zoom.Packets.Response;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    [CasinoFeature("Zoom", 0u)]
    public abstract class ZoomFeature : EPRequestFeature
    {
        public const string Name = "Zoom";

        /// <summary>
        /// Remote setting keys; the delay setting is in milliseconds, matching delayInMilliseconds.
        /// </summary>
        public const string HeartbeatLever = "feature.UnifiedClient.ZoomHeartbeat";

        public const string MaxConnectionAttemptsLever = "feature.UnifiedClient.ZoomConnectionAttempts";

        public const string DelayInMillisecondsLever = "feature.UnifiedClient.ZoomDelayInMilliseconds";

        /// <summary>
        /// Positions in rawHash after splitting on HashSeperator; for "abc:123" the hash "abc" is
        /// at 0 and the timestamp "123" at 1.
        /// </summary>
        protected const int HashIndex = 0;

        protected const int TimestampIndex = 1;

        /// <summary>
        /// Keys for the host, port and hash values in the EP response data.
        /// </summary>
        protected const string HostKey = "host";

        protected const string PortKey = "port";

        protected const string HashKey = "hash";

        protected const char HashSeperator = ':';

        /// <summary>
        /// Used while the levers don't say: three attempts a second apart, a heartbeat every 30 seconds.
        /// </summary>
        private const int DefaultMaxConnectionAttempts = 3;

        private const int DefaultDelayInMilliseconds = 1000;

        private const int DefaultHeartbeatSeconds = 30;

        private bool isFriendListRetrieved;

        private Timer heartbeatTimer;

        /// <summary>
        /// The friend list feature arrives asynchronously through OnFriendListFeatureRetrieved,
        /// which also reports whether retrieval succeeded.
        /// </summary>
        protected FriendListFeature friendListFeature;

        protected bool isDisposed;

        protected bool isZoomEPRequestFinished;

        protected bool isConnecting;

        /// <summary>
        /// Reconnection bookkeeping: the attempt count is held against maxConnectionAttempts, with
        /// delayInMilliseconds as the wait between tries.
        /// </summary>
        protected int connectionRetryAttempt;

        protected int delayInMilliseconds;

        protected int maxConnectionAttempts;

        private string _host;

        private int _port;

        private string _rawHash;

        private string _hash;

        private string _timestamp;

        private ZoomSession _zoomSession;

        /// <summary>
        /// Connection details can be read publicly but are set only inside this class.
        /// </summary>
        public string host
        {
            get
            {
                return _host;
            }

            private set
            {
                _host = value;
            }
        }

        public int port
        {
            get
            {
                return _port;
            }

            private set
            {
                _port = value;
            }
        }

        public string rawHash
        {
            get
            {
                return _rawHash;
            }

            private set
            {
                _rawHash = value;
            }
        }

        public string hash
        {
            get
            {
                return _hash;
            }

            private set
            {
                _hash = value;
            }
        }

        public string timestamp
        {
            get
            {
                return _timestamp;
            }

            private set
            {
                _timestamp = value;
            }
        }

        /// <summary>
        /// The session is IDisposable and owned here; its event handlers are attached and detached
        /// through the paired Add and Remove methods.
        /// </summary>
        public ZoomSession zoomSession
        {
            get
            {
                return _zoomSession;
            }

            private set
            {
                _zoomSession = value;
            }
        }

        protected ZoomFeature()
        {
        }

        /// <summary>
        /// Asks for the friend list and, at the same time, for the connection details.
        /// </summary>
        protected override void Init()
        {
            this.InitializeFeatureProperties();
            FriendListFeature.GetSafe(this.OnFriendListFeatureRetrieved);
            base.Init();
        }

        private void InitializeFeatureProperties()
        {
            this.connectionRetryAttempt = 0;
            this.maxConnectionAttempts = CasinoApp.Instance.levers.Get(MaxConnectionAttemptsLever, DefaultMaxConnectionAttempts);
            this.delayInMilliseconds = CasinoApp.Instance.levers.Get(DelayInMillisecondsLever, DefaultDelayInMilliseconds);
        }

        protected override EPRequest GetRequest()
        {
            return new ZoomConnectionRequest(CasinoApp.Instance.user.userData.zid);
        }

        protected override bool ValidateResponse(EPResponse response)
        {
            return response.payload.ContainsKey(HostKey) && response.payload.ContainsKey(PortKey) && response.payload.ContainsKey(HashKey);
        }

        protected override void Dispose(bool disposing)
        {
            this.isDisposed = true;
            this.StopHeartbeat();
            if (this.zoomSession != null)
            {
                this.RemoveZoomSessionHandlers();
                this.zoomSession.Dispose();
                this.zoomSession = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The connection waits for the friend list; without one it goes ahead with no friends.
        /// </summary>
        private void OnFriendListFeatureRetrieved(Feature feature, string name, bool successful)
        {
            this.friendListFeature = successful ? feature as FriendListFeature : null;
            this.isFriendListRetrieved = true;
            this.ConnectToZoom();
        }

        protected override void HandleFailure(EPResponse response)
        {
            Logger.Log(ZoomSession.Channel, "no Zoom connection details: error ", response.errorCode);
            this.FinishInitialization(false);
        }

        /// <summary>
        /// Keeps the host, port and hash, makes the session and connects once the friend list is there.
        /// </summary>
        protected override void HandleSuccess(EPResponse response)
        {
            this.host = response.payload.GetString(HostKey);
            this.port = response.payload.GetChecked(PortKey, 0);
            this.rawHash = response.payload.GetString(HashKey);
            string[] parts = this.rawHash.Split(HashSeperator);
            this.hash = parts[HashIndex];
            this.timestamp = parts.Length > TimestampIndex ? parts[TimestampIndex] : string.Empty;
            this.isZoomEPRequestFinished = true;
            this.zoomSession = new ZoomSession();
            this.AddZoomSessionHandlers();
            this.FinishInitialization(true);
            this.ConnectToZoom();
        }

        protected void ConnectToZoom()
        {
            if (this.isDisposed || !this.isZoomEPRequestFinished || !this.isFriendListRetrieved || this.isConnecting || this.zoomSession.isConnected)
            {
                return;
            }
            this.isConnecting = true;
            Logger.Log(ZoomSession.Channel, "connecting to ", this.host, ":", this.port);
            this.zoomSession.Connect(this.host, this.port);
        }

        /// <summary>
        /// Add and Remove must stay paired, or the session's events keep a reference to this
        /// feature after disposal.
        /// </summary>
        private void AddZoomSessionHandlers()
        {
            this.zoomSession.connected += this.OnZoomConnectedHandler;
            this.zoomSession.disconnected += this.OnZoomDisconnectedHandler;
            this.zoomSession.error += this.OnZoomHandleError;
        }

        private void RemoveZoomSessionHandlers()
        {
            this.zoomSession.connected -= this.OnZoomConnectedHandler;
            this.zoomSession.disconnected -= this.OnZoomDisconnectedHandler;
            this.zoomSession.error -= this.OnZoomHandleError;
        }

        /// <summary>
        /// A connection made starts the count of attempts again, sends the connection request and starts
        /// the heartbeat (its lever gives the period in seconds).
        /// </summary>
        private void OnZoomConnectedHandler()
        {
            this.isConnecting = false;
            this.connectionRetryAttempt = 0;
            Logger.Log(ZoomSession.Channel, "connected");
            this.SendConnectionRequest();
            int period = CasinoApp.Instance.levers.Get(HeartbeatLever, DefaultHeartbeatSeconds) * Utility.ScientificConstants.MillisecondsInASecond;
            this.StopHeartbeat();
            this.heartbeatTimer = new Timer(delegate { this.SendHeartbeatRequest(); }, null, period, period);
        }

        private void OnZoomDisconnectedHandler()
        {
            this.isConnecting = false;
            this.StopHeartbeat();
            if (!this.isDisposed)
            {
                this.ReconnectZoom();
            }
        }

        private void OnZoomHandleError(Exception e)
        {
            Logger.Log(ZoomSession.Channel, "error: ", e.Message);
        }

        /// <summary>
        /// Tries again after the lever's delay while the attempts stay within the lever's limit.
        /// </summary>
        private void ReconnectZoom()
        {
            if (this.connectionRetryAttempt >= this.maxConnectionAttempts)
            {
                Logger.Log(ZoomSession.Channel, "giving up after ", this.connectionRetryAttempt, " attempts to reconnect");
                return;
            }
            this.connectionRetryAttempt++;
            Logger.Log(ZoomSession.Channel, "reconnecting, attempt ", this.connectionRetryAttempt, " of ", this.maxConnectionAttempts);
            Timer timer = null;
            timer = new Timer(delegate
            {
                timer.Dispose();
                if (!this.isDisposed)
                {
                    this.zoomSession.RebuildZoomConnection();
                    this.ConnectToZoom();
                }
            }, null, this.delayInMilliseconds, Timeout.Infinite);
        }

        public void SendHeartbeatRequest()
        {
            ZoomSession session = this.zoomSession;
            if (session != null && session.isConnected)
            {
                session.SendMessage(new ZoomRequestPacket(ZoomSession.HeartbeatCommand));
            }
        }

        private void StopHeartbeat()
        {
            if (this.heartbeatTimer != null)
            {
                this.heartbeatTimer.Dispose();
                this.heartbeatTimer = null;
            }
        }

        /// <summary>
        /// The one member every subclass must supply: how the first request goes out on the
        /// connection.
        /// </summary>
        protected abstract void SendConnectionRequest();
    }
}
