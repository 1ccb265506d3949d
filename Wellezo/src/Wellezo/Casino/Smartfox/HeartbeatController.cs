/*
 * What a session tells its heartbeat strategy: each message it sends, the connection made, each
 * batch of incoming packets, and the login and logout. Disposing stops the strategy.
 */
using System;
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Smartfox {
	public abstract class HeartbeatController : IDisposable {
		public abstract void OnSendMessage(ISmartFoxRequestPacket message);

		public abstract void OnSendMessage(string message);

		public abstract void OnConnected();

		public abstract void OnIncomingPacketQueued();

		public abstract void Dispose();

		public abstract void LoggedIn();

		public abstract void LoggedOut();
	}
}
