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

        protected override void Init()
        {
        }

        private void InitializeFeatureProperties()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void OnFriendListFeatureRetrieved(Feature feature, string name, bool successful)
        {
        }

        protected override void HandleFailure(EPResponse response)
        {
        }

        protected override void HandleSuccess(EPResponse response)
        {
        }

        private void ConnectToZoom()
        {
        }

        /// <summary>
        /// Add and Remove must stay paired, or the session's events keep a reference to this
        /// feature after disposal.
        /// </summary>
        private void AddZoomSessionHandlers()
        {
        }

        private void RemoveZoomSessionHandlers()
        {
        }

        private void OnZoomConnectedHandler()
        {
        }

        private void OnZoomDisconnectedHandler()
        {
        }

        private void OnZoomHandleError(Exception e)
        {
        }

        private void ReconnectZoom()
        {
        }

        public void SendHeartbeatRequest()
        {
        }

        /// <summary>
        /// The one member every subclass must supply: how the first request goes out on the
        /// connection.
        /// </summary>
        protected abstract void SendConnectionRequest();
    }
}
