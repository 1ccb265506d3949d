/*
 * Keeps one app-wide active SmartFox session. activeSession is readable by all, but its setter is
 * private, so only this class can swap it, and newActiveSession subscribers receive both the
 * previous and the new session.
 */
namespace Wellezo.Casino.Smartfox {
	public partial class SmartfoxConnectionManager : Singleton<SmartfoxConnectionManager> {
		public delegate void NewActiveSessionHandler(SmartfoxSession oldSession, SmartfoxSession newSession);
	
		public event NewActiveSessionHandler newActiveSession;

		public SmartfoxSession activeSession {
			get;
			private set;
		}

		/// <summary>
		/// The state machine that runs a session's login steps, where a session has one.
		/// </summary>
		public Wellezo.Casino.StateMachine.StateMachine loginStateMachine {
			get;
			set;
		}

		public void SetActiveSession (SmartfoxSession session) {
			SmartfoxSession oldSession = activeSession;
			activeSession = session;
			NewActiveSessionHandler handler = newActiveSession;
			if (handler != null) {
				handler(oldSession, session);
			}
		}

		/// <summary>
		/// True while the command's state is being preloaded, so that the values it brings wait for the
		/// preloaded state; this client applies every command's state as it comes.
		/// </summary>
		public bool ShouldCheckPreload (SmartfoxPreloadableCommand command) {
			return false;
		}

		public void ReleaseActiveSession () {
			SetActiveSession(null);
		}

		public void AddResponseHandlerToActiveSession (string commandKey, SmartfoxSession.ResponseHandler handler) {
			if (activeSession != null) {
				activeSession.AddResponseHandler(commandKey, handler);
			}
		}

		public void RemoveResponseHandlerFromActiveSession (string commandKey, SmartfoxSession.ResponseHandler handler) {
			if (activeSession != null) {
				activeSession.RemoveResponseHandler(commandKey, handler);
			}
		}

		public void SendMessage(string message) {
			if (activeSession != null) {
				activeSession.SendMessage(message);
			}
		}

		public void SendMessage (Wellezo.Casino.Platform.SmartFox.ISmartFoxRequestPacket message) {
			if (activeSession != null) {
				activeSession.SendMessage(message);
			}
		}
		
		public void HandlePaused () {
			ServerHeartbeatController controller = activeSession != null ? activeSession.heartbeatController as ServerHeartbeatController : null;
			if (controller != null) {
				controller.PauseTimeoutChecker();
			}
		}
		
		public void HandleResume () {
			ServerHeartbeatController controller = activeSession != null ? activeSession.heartbeatController as ServerHeartbeatController : null;
			if (controller != null) {
				controller.RecreateTimeoutChecker();
			}
		}
	}
}
