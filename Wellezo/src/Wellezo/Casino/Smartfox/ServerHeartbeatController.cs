/*
 * Watches for a server connection that has gone silent. The nested TimeoutChecker runs its own
 * thread, which wakes every check interval, measures the time since the last recorded request or
 * response, and raises timeoutAlert once that time exceeds the allowed maximum. NewRequest and
 * NewResponse both reset the start time, so traffic in either direction postpones the alert.
 * Disposing the checker sets a reset event that ends the polling loop.
 */
using System;
using System.Threading;

using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Tracking;

namespace Wellezo.Casino.Smartfox {
	public class ServerHeartbeatController : HeartbeatController {
		private class TimeoutChecker : IDisposable {
			public delegate void TimeoutAlertHandler();
		
			/// <summary>
			/// The thread starts only after the start time has been set or the alert branch has
			/// run. secondsSinceLastPacket only picks the branch: with a 70 second maximum, 80
			/// seconds already elapsed raises the alert at once, while 30 seconds restarts the
			/// count from zero rather than carrying the 30 over.
			/// </summary>
			public TimeoutChecker (int threadCheckIntervalMS, double maxSecondsBetweenPackets, double secondsSinceLastPacket) {
				timeoutThread = new Thread(TimeoutCheckLoop);
				maxTimeBetweenPackets = maxSecondsBetweenPackets;
				threadCheckIntervalMilliseconds = threadCheckIntervalMS;
				timeoutThreadKillEvent = new ManualResetEvent(false);
				
				//If our secondsSinceReceived is already longer than our max time between packets, fire event right now
				if (secondsSinceLastPacket > maxTimeBetweenPackets) {
					TimeoutAlertHandler handler = timeoutAlert;
					if (handler != null) {
						handler();
					}
				} else {//send normal start event that restarts the count to zero
					NewResponse();
				}

				timeoutThread.Start();
			}
			
			// Overview:
			//     Raised when we go too long without receiving a packet back from the server (or sending a packet to the server)
			public event TimeoutAlertHandler timeoutAlert;

			public virtual void Dispose () {
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			public void NewRequest () {
				timeoutCheckStartTime = DateTime.Now.Ticks;
			}

			public void NewResponse () {
				timeoutCheckStartTime = DateTime.Now.Ticks;
			}

			public void TimeoutCheckLoop () {
				TimeSpan secondsSinceReceived = new TimeSpan(0L);
			
				// WaitOne(0) polls the kill event without blocking. After Dispose sets the event,
				// the loop still finishes its current sleep, so shutdown can lag by up to one
				// interval.
				while (timeoutThreadKillEvent.WaitOne(0) == false) {
					secondsSinceReceived = new TimeSpan(DateTime.Now.Ticks - timeoutCheckStartTime);
					
					// The alert is not latched: until new traffic resets the start time, it is
					// raised again on every pass, e.g. every 5 seconds with a 5000 ms interval.
					if (secondsSinceReceived.TotalSeconds > maxTimeBetweenPackets) {
						// Copying the event to a local first means a subscriber that leaves
						// between the null check and the call cannot cause a null invocation.
						TimeoutAlertHandler handler = timeoutAlert;
						if (handler != null) {
							handler();
						}
					}

					Thread.Sleep(threadCheckIntervalMilliseconds);
				}
				timeoutThreadKillEvent.Close();
			}

			private void Dispose (bool disposing) {
				// The disposed flag turns repeat calls into no-ops; only the disposing path
				// touches the kill event.
				if (!disposed) {
					disposed = true;

					if (disposing) {
						timeoutThreadKillEvent.Set();
					}
				}
			}

			private double maxTimeBetweenPackets;
			private int threadCheckIntervalMilliseconds;
			private Thread timeoutThread;
			private readonly ManualResetEvent timeoutThreadKillEvent;
			private volatile bool disposed;
			private long timeoutCheckStartTime;
		}
		
		/// <summary>
		/// A checker built with these two values notices silence between 70 and 75 seconds after
		/// the last packet, because it only looks every 5000 ms.
		/// </summary>
		private const int TimeoutThreadCheckInterval = 5000;
		private const double TimeoutThreadMaxPacketInterval = 70;
		
		private TimeoutChecker timeoutChecker;
		
		private double mNoSmartfoxPacketTimeout;
		private double secondsSinceLastPacketReceived;
		
		private string heartbeatId;
		
		private SmartfoxSession session;
		private long lastPacketTicks;
		
		public ServerHeartbeatController (SmartfoxSession session) : this(session, TimeoutThreadMaxPacketInterval) {
		}
		
		/// <summary>
		/// Answers the server's beats for the session, and times the session out after
		/// noSmartfoxPacketTimeout seconds without a packet.
		/// </summary>
		public ServerHeartbeatController (SmartfoxSession session, double noSmartfoxPacketTimeout) {
			this.session = session;
			mNoSmartfoxPacketTimeout = noSmartfoxPacketTimeout;
			lastPacketTicks = DateTime.Now.Ticks;
			session.AddResponseHandler(new string[] { Wellezo.Casino.Platform.SmartFox.Packets.Response.Heartbeat.Command, HeartbeatRequest.Command }, HandleHeartbeatResponse);
		}
		
		private void HandleHeartbeatResponse (string commandKey, ISmartFoxPacket packet) {
			Wellezo.Casino.Platform.SmartFox.Packets.Response.Heartbeat heartbeat = packet as Wellezo.Casino.Platform.SmartFox.Packets.Response.Heartbeat;
			HeartbeatRequest request = packet as HeartbeatRequest;
			heartbeatId = heartbeat != null ? heartbeat.id : request != null ? request.id : null;
			SendHeartbeatRequest();
		}

		private void SendHeartbeatRequest() {
			Wellezo.Casino.Platform.SmartFox.Packets.Request.Heartbeat beat = new Wellezo.Casino.Platform.SmartFox.Packets.Request.Heartbeat();
			beat.id = heartbeatId;
			session.SendMessage(beat);
		}
		
		#region HeartbeatController
		public override void OnSendMessage(ISmartFoxRequestPacket message) {
			TimeoutChecker checker = timeoutChecker;
			if (checker != null) {
				checker.NewRequest();
			}
		}
		
		public override void OnSendMessage(string message) {
			TimeoutChecker checker = timeoutChecker;
			if (checker != null) {
				checker.NewRequest();
			}
		}

		public override void OnConnected() {
			lastPacketTicks = DateTime.Now.Ticks;
			secondsSinceLastPacketReceived = 0;
			RecreateTimeoutChecker();
		}
		
		public override void OnIncomingPacketQueued() {
			lastPacketTicks = DateTime.Now.Ticks;
			TimeoutChecker checker = timeoutChecker;
			if (checker != null) {
				checker.NewResponse();
			}
		}
		
		public override void Dispose() {
			DisposeTimeoutChecker();
			session.RemoveResponseHandler(new string[] { Wellezo.Casino.Platform.SmartFox.Packets.Response.Heartbeat.Command, HeartbeatRequest.Command }, HandleHeartbeatResponse);
		}
		
		private void DisposeTimeoutChecker() {
			TimeoutChecker checker = timeoutChecker;
			timeoutChecker = null;
			if (checker != null) {
				checker.timeoutAlert -= OnTimeoutAlert;
				checker.Dispose();
			}
		}
		
		public override void LoggedIn () {
			if (timeoutChecker == null) {
				RecreateTimeoutChecker();
			}
		}
		
		public override void LoggedOut () {
			DisposeTimeoutChecker();
		}
		
		public void PauseTimeoutChecker () {
			secondsSinceLastPacketReceived = new TimeSpan(DateTime.Now.Ticks - lastPacketTicks).TotalSeconds;
			DisposeTimeoutChecker();
		}

		public void RecreateTimeoutChecker () {
			DisposeTimeoutChecker();
			TimeoutChecker checker = new TimeoutChecker(TimeoutThreadCheckInterval, mNoSmartfoxPacketTimeout, secondsSinceLastPacketReceived);
			checker.timeoutAlert += OnTimeoutAlert;
			timeoutChecker = checker;
		}
		#endregion
		
		/// <summary>
		/// Silence past the limit: the session times out and drops its connection.
		/// </summary>
		private void OnTimeoutAlert() {
			DisposeTimeoutChecker();
			session.FireConnectionTimedOutEvent(false);
		}
		
		private void StubA() {
		}
		private void StubB() {
		}
	}
}
