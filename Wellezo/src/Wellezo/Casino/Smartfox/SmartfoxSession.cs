/*
 * Base for a SmartFox server session. Subclasses supply the lobby id, the login step and session
 * activation, and may start a connection through the protected Connect. This class holds the
 * connection, the connected and logged-in flags, the heartbeat controller and the public events
 * that report connection, login, logout, disconnect, timeout and error outcomes. For incoming
 * packets it keeps a per-key table of ResponseHandler delegates and a private event of the same
 * type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Unity.Dispatcher;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Smartfox
{
	public abstract class SmartfoxSession : IDisposable
	{
		public delegate void ConnectedHandler();
		public delegate void DisconnectedHandler(DisconnectReason reason, Exception e);
		public delegate void LoginSuccessful();
		public delegate void LogoutSuccessful();
		public delegate void LoginFailed(string reason);
		public delegate void ConnectionDisposedHandler();
		public delegate void ErrorHandler(Exception e);
		public delegate void ConnectionTimeoutHandler(bool wasResuming);
		/// <summary>
		/// The command key is passed back so that a handler registered under several keys, as the
		/// array overloads allow, can tell which key matched.
		/// </summary>
		public delegate void ResponseHandler(string commandKey, ISmartFoxPacket packet);

		public const string DisconnectReasonKey = "SmarfoxDisconnectReason";
		public const string DisconnectReasonBackground = "background";
		public const string Channel = "Smartfox";

		// special disconnect reason
		protected const string UnableToConnect = "errorcode.message.-1";

		// milliseconds for connection timed out
		private const int EstablishConnectionTimeoutMilliseconds = 10000;

		/// <summary>
		/// Each concrete session reports its own lobby id; there is no default.
		/// </summary>
		public abstract int lobbyId { get; }

		public event ConnectedHandler connected;
		public event DisconnectedHandler disconnected;
		public event LoginSuccessful loggedIn;
		public event LogoutSuccessful loggedOut;
		public event LoginFailed loginFailure;
		public event ConnectionDisposedHandler connectionDisposed;
		public event ErrorHandler error;
		public event ConnectionTimeoutHandler connectionTimedOut;
		/// <summary>
		/// Private, so only this class can subscribe to it or raise it.
		/// </summary>
		private event ResponseHandler globalPacketReceived;
		private bool disconnectReasonSet;
		private DisconnectReason disconnectReason;
		private bool disconnectEventRaised;
        /// <summary>
        /// A dictionary holds one ResponseHandler per command key, so several handlers for the same
        /// key can only live there combined into a single multicast delegate.
        /// </summary>
        private Dictionary<string, ResponseHandler> responseHandlerTable;
        private List<string> packetKeysToIgnore;

		/// <summary>
		/// Protected so that subclasses can work with the underlying connection directly.
		/// </summary>
		protected SmartFoxConnection connection;
		
		/// <summary>
		/// The active session changing (SmartfoxConnectionManager.SetActiveSession): old and new session.
		/// </summary>
		public static event SmartfoxConnectionManager.NewActiveSessionHandler SessionChangedHandler {
			add { SmartfoxConnectionManager.Instance.newActiveSession += value; }
			remove { SmartfoxConnectionManager.Instance.newActiveSession -= value; }
		}

		/// <summary>
		/// The state machine the session's events run through; none unless the session has one.
		/// </summary>
		public virtual Wellezo.Casino.StateMachine.StateMachine CurrentState {
			get { return null; }
		}

		public bool isConnected { get; protected set; }
		public bool isLoggedIn { get; protected set; }
		/// <summary>
		/// Write-only from outside: the getter is private, so only this class reads the room id.
		/// </summary>
		public int roomId { set; get; }

		/// <summary>
		/// The data of the game events the session watches (a table's, a tournament's), by channel.
		/// </summary>
		public Wellezo.Casino.Utility.CheckableDictionary MessageData { get; private set; } = new Wellezo.Casino.Utility.CheckableDictionary();
		public string zone { get; protected set; }
		/// <summary>
		/// Set by subclasses; other code can only read it.
		/// </summary>
		public HeartbeatController heartbeatController { get; protected set; }
		public bool disposed {
			get;
			protected set;
		}
		/// <summary>
		/// Protected so that subclasses can lock on the same object as this class.
		/// </summary>
		protected object lockObject;

		public SmartfoxSession() {
			this.lockObject = new object();
			this.responseHandlerTable = new Dictionary<string, ResponseHandler>();
			// Nothing here reads the answers to client-driven beats.
			this.packetKeysToIgnore = new List<string> { Wellezo.Casino.Platform.SmartFox.Packets.Response.ClientHeartbeat.Command };
			this.AddResponseHandler(Wellezo.Casino.Platform.SmartFox.Packets.Response.Logout.Command, this.HandleLogoutResponse);
		}
		
		public void SendMessage (ISmartFoxRequestPacket message) {
			SmartFoxConnection current = this.connection;
			if (current == null) {
				return;
			}
			if (message.roomId == 0) {
				message.roomId = this.roomId;
			}
			if (this.heartbeatController != null) {
				this.heartbeatController.OnSendMessage(message);
			}
			current.SendMessage(message);
		}
		
		public void SendMessage(string message) {
			SmartFoxConnection current = this.connection;
			if (current == null) {
				return;
			}
			if (this.heartbeatController != null) {
				this.heartbeatController.OnSendMessage(message);
			}
			current.SendMessage(message);
		}

		/// <summary>
		/// The zone property has a protected setter, so a subclass can record the zone it receives
		/// here.
		/// </summary>
		public abstract void LogIn(Login loginRequest, string zone);
		public abstract void SetSessionActivated();

		public void AddResponseHandler(string[] commandKeys, ResponseHandler handler) {
			foreach (string commandKey in commandKeys) {
				this.AddResponseHandler(commandKey, handler);
			}
		}

		public void AddResponseHandler(string commandKey, ResponseHandler handler) {
			lock (this.lockObject) {
				ResponseHandler current;
				this.responseHandlerTable.TryGetValue(commandKey, out current);
				this.responseHandlerTable[commandKey] = current + handler;
			}
		}

		public void AddGlobalResponseHandler(ResponseHandler handler) {
			lock (this.lockObject) {
				this.globalPacketReceived += handler;
			}
		}

		public void RemoveResponseHandler(string[] commandKeys, ResponseHandler handler) {
			foreach (string commandKey in commandKeys) {
				this.RemoveResponseHandler(commandKey, handler);
			}
		}

		public void RemoveResponseHandler(string commandKey, ResponseHandler handler) {
			lock (this.lockObject) {
				ResponseHandler current;
				if (this.responseHandlerTable.TryGetValue(commandKey, out current)) {
					current -= handler;
					if (current == null) {
						this.responseHandlerTable.Remove(commandKey);
					} else {
						this.responseHandlerTable[commandKey] = current;
					}
				}
			}
		}

		public void RemoveGlobalResponseHandler(ResponseHandler handler) {
			lock (this.lockObject) {
				this.globalPacketReceived -= handler;
			}
		}

        /// <summary>
        /// Protected, so a connection is started only from a subclass.
        /// </summary>
        protected void Connect(string hostname, int port)
        {
            SmartFoxConnection current;
            lock (this.lockObject)
            {
                this.DisposeCurrentConnection();
                this.disconnectReasonSet = false;
                this.disconnectEventRaised = false;
                current = new SmartFoxConnection();
                current.Connected += this.OnConnected;
                current.Disconnected += this.OnConnectionDisconnect;
                current.IncomingPacketQueued += this.OnIncomingPacketQueued;
                current.Error += this.OnError;
                this.connection = current;
            }
            current.Connect(hostname, port);
            // A connection not made within the limit is given up.
            Timer timer = null;
            timer = new Timer(delegate
            {
                timer.Dispose();
                if (this.connection == current)
                {
                    this.CheckIfConnected();
                }
            }, null, EstablishConnectionTimeoutMilliseconds, Timeout.Infinite);
        }

        private void CheckIfConnected() {
            if (!this.isConnected && this.connection != null) {
                this.OnDisconnect(DisconnectReason.Client_FailedToConnect, false, null);
                this.DisposeCurrentConnection();
                this.FireDisconnectedEvent(null);
            }
        }

		public virtual void LogOut() {
			this.SendMessage(new Wellezo.Casino.Platform.SmartFox.Packets.Request.Logout());
		}

		private void HandleLogoutResponse(string commandKey, ISmartFoxPacket packet) {
			this.FireLoggedOutEvent();
		}

		protected void FireLoggedInEvent() {
			this.isLoggedIn = true;
			if (this.heartbeatController != null) {
				this.heartbeatController.LoggedIn();
			}
			this.RaiseLoggedInEvent();
		}

		protected void FireLoggedOutEvent() {
			this.isLoggedIn = false;
			if (this.heartbeatController != null) {
				this.heartbeatController.LoggedOut();
			}
			this.RaiseLoggedOutEvent();
		}

		protected void FireLoginFailureEvent(string reason) {
			this.isLoggedIn = false;
			this.RaiseLoginFailureEvent(reason);
		}

		protected void FireDisconnectedEvent(Exception e) {
			DisconnectReason reason;
			lock (this.lockObject) {
				if (this.disconnectEventRaised) {
					return;
				}
				this.disconnectEventRaised = true;
				reason = this.disconnectReason;
			}
			DisconnectedHandler handler = this.disconnected;
			if (handler != null) {
				handler(reason, e);
			}
		}

		protected void RaiseLoggedInEvent() {
			LoginSuccessful handler = this.loggedIn;
			if (handler != null) {
				handler();
			}
		}

		protected void RaiseLoggedOutEvent() {
			LogoutSuccessful handler = this.loggedOut;
			if (handler != null) {
				handler();
			}
		}

		protected void RaiseLoginFailureEvent(string reason) {
			LoginFailed handler = this.loginFailure;
			if (handler != null) {
				handler(reason);
			}
		}
		
		protected virtual void OnConnected() {
			this.isConnected = true;
			if (this.heartbeatController != null) {
				this.heartbeatController.OnConnected();
			}
			this.FireConnectedEvent();
		}

		protected void FireConnectedEvent() {
			lock (this.lockObject) {
				this.disconnectReasonSet = false;
				this.disconnectEventRaised = false;
			}
			this.RaiseConnectedEvent();
		}

		protected void RaiseConnectedEvent() {
			ConnectedHandler handler = this.connected;
			if (handler != null) {
				handler();
			}
		}

		protected virtual void OnConnectionDisconnect(DisconnectReason reason, Exception e) {
			this.OnDisconnect(reason, true, e);
		}
		
		protected void OnDisconnect(DisconnectReason reason, bool raiseImmediately, Exception e) {
			// The first reason given stands until the next connection.
			lock (this.lockObject) {
				this.isConnected = false;
				this.isLoggedIn = false;
				if (!this.disconnectReasonSet) {
					this.disconnectReason = reason;
					this.disconnectReasonSet = true;
				}
			}
			if (this.heartbeatController != null) {
				this.heartbeatController.LoggedOut();
			}
			if (raiseImmediately) {
				this.FireDisconnectedEvent(e);
			}
		}

		protected void OnIncomingPacketQueued() {
			if (this.heartbeatController != null) {
				this.heartbeatController.OnIncomingPacketQueued();
			}
			// Raised on the connection's reading thread: the packets are routed on the main thread.
			ScheduledDispatcher.Instance.Dispatch(this, 0, this.RouteQueuedPackets, Channel);
		}

		private void RouteQueuedPackets() {
			SmartFoxConnection current = this.connection;
			ISmartFoxPacket packet;
			while (current != null && current.TryGetNextPacket(out packet)) {
				try {
					this.RoutePacket(packet);
				} catch (Exception e) {
					Log.Error(Channel, "The handler of {0} failed: {1}", packet.commandKey, e);
				}
			}
		}
		
		protected void RoutePacket(ISmartFoxPacket packet) {
			// The handlers registered for the packet's command key get it, then the global handlers;
			// an ignored key goes to neither.
			string commandKey = packet.commandKey ?? string.Empty;
			ResponseHandler handler;
			ResponseHandler global;
			lock (this.lockObject) {
				if (this.packetKeysToIgnore.Contains(commandKey)) {
					return;
				}
				this.responseHandlerTable.TryGetValue(commandKey, out handler);
				global = this.globalPacketReceived;
			}
			if (handler != null) {
				handler(commandKey, packet);
			}
			if (global != null) {
				global(commandKey, packet);
			}
		}

		private void OnError(Exception exception) {
			Log.Error(Channel, "{0}", exception);
			ErrorHandler handler = this.error;
			if (handler != null) {
				handler(exception);
			}
		}

        public virtual void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            if (disposing)
            {
                if (this.heartbeatController != null)
                {
                    this.heartbeatController.Dispose();
                }
                this.DisposeCurrentConnection();
            }
        }

        protected void DisposeCurrentConnection()
        {
            SmartFoxConnection current;
            lock (this.lockObject)
            {
                current = this.connection;
                this.connection = null;
                this.isConnected = false;
            }
            if (current == null)
            {
                return;
            }
            current.Connected -= this.OnConnected;
            current.Disconnected -= this.OnConnectionDisconnect;
            current.IncomingPacketQueued -= this.OnIncomingPacketQueued;
            current.Error -= this.OnError;
            current.Dispose();
            ConnectionDisposedHandler handler = this.connectionDisposed;
            if (handler != null)
            {
                handler();
            }
        }

        public void FireConnectionTimedOutEvent(bool wasResuming)
        {
            this.OnDisconnect(DisconnectReason.Client_TimeOutChecker_Alert, false, null);
            this.DisposeCurrentConnection();
            this.RaiseConnectionTimedOutEvent(wasResuming);
            this.FireDisconnectedEvent(null);
        }

        /// <summary>
        /// wasResuming defaults to false, so callers that are not resuming can omit it.
        /// </summary>
        public void RaiseConnectionTimedOutEvent(bool wasResuming = false)
        {
            ConnectionTimeoutHandler handler = this.connectionTimedOut;
            if (handler != null)
            {
                handler(wasResuming);
            }
        }

		private void StubA() {
		}

		private void StubB() {
		}
		
		private void StubC() {
		}
	}
}
