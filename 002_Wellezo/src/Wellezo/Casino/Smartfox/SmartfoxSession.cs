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
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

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
		
		public bool isConnected { get; protected set; }
		public bool isLoggedIn { get; protected set; }
		/// <summary>
		/// Write-only from outside: the getter is private, so only this class reads the room id.
		/// </summary>
		public int roomId { set; private get; }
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
		}
		
		public void SendMessage (ISmartFoxRequestPacket message) {
		}
		
		public void SendMessage(string message) {
		}

		/// <summary>
		/// The zone property has a protected setter, so a subclass can record the zone it receives
		/// here.
		/// </summary>
		public abstract void LogIn(Login loginRequest, string zone);
		public abstract void SetSessionActivated();

		public void AddResponseHandler(string[] commandKeys, ResponseHandler handler) {
		}

		public void AddResponseHandler(string commandKey, ResponseHandler handler) {
		}

		public void AddGlobalResponseHandler(ResponseHandler handler) {
		}

		public void RemoveResponseHandler(string[] commandKeys, ResponseHandler handler) {
		}

		public void RemoveResponseHandler(string commandKey, ResponseHandler handler) {
		}

		public void RemoveGlobalResponseHandler(ResponseHandler handler) {
		}

        /// <summary>
        /// Protected, so a connection is started only from a subclass.
        /// </summary>
        protected void Connect(string hostname, int port)
        {
        }

        private void CheckIfConnected() {
		}

		public virtual void LogOut() {
		}

		private void HandleLogoutResponse(string commandKey, ISmartFoxPacket packet) {
		}

		protected void FireLoggedInEvent() {
		}

		protected void FireLoggedOutEvent() {
		}

		protected void FireLoginFailureEvent(string reason) {
		}

		protected void FireDisconnectedEvent(Exception e) {
		}

		protected void RaiseLoggedInEvent() {
		}

		protected void RaiseLoggedOutEvent() {
		}

		protected void RaiseLoginFailureEvent(string reason) {
		}
		
		protected virtual void OnConnected() {
		}

		protected void FireConnectedEvent() {
		}

		protected void RaiseConnectedEvent() {
		}

		protected virtual void OnConnectionDisconnect(DisconnectReason reason, Exception e) {
		}
		
		protected void OnDisconnect(DisconnectReason reason, bool raiseImmediately, Exception e) {
		}

		protected void OnIncomingPacketQueued() {
		}
		
		protected void RoutePacket(ISmartFoxPacket packet) {
		}

		private void OnError(Exception exception) {
		}

        public virtual void Dispose() {
		}

        protected virtual void Dispose(bool disposing)
        {
        }

        protected void DisposeCurrentConnection()
        {
        }

        public void FireConnectionTimedOutEvent(bool wasResuming)
        {
        }

        /// <summary>
        /// wasResuming defaults to false, so callers that are not resuming can omit it.
        /// </summary>
        public void RaiseConnectionTimedOutEvent(bool wasResuming = false)
        {
        }

		private void StubA() {
		}

		private void StubB() {
		}
		
		private void StubC() {
		}
	}
}
