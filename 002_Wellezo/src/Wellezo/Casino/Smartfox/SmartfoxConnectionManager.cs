/*
 * Keeps one app-wide active SmartFox session. activeSession is readable by all, but its setter is
 * private, so only this class can swap it, and newActiveSession subscribers receive both the
 * previous and the new session.
 */
namespace Wellezo.Casino.Smartfox {
	public class SmartfoxConnectionManager : Singleton<SmartfoxConnectionManager> {
		public delegate void NewActiveSessionHandler(SmartfoxSession oldSession, SmartfoxSession newSession);
	
		public event NewActiveSessionHandler newActiveSession;

		public SmartfoxSession activeSession {
			get;
			private set;
		}

		public void SetActiveSession (SmartfoxSession session) {
		}

		public void ReleaseActiveSession () {
		}

		public void AddResponseHandlerToActiveSession (string commandKey, SmartfoxSession.ResponseHandler handler) {
		}

		public void RemoveResponseHandlerFromActiveSession (string commandKey, SmartfoxSession.ResponseHandler handler) {
		}

		public void SendMessage(string message) {
		}

		public void SendMessage (Wellezo.Casino.Platform.SmartFox.ISmartFoxRequestPacket message) {
		}
		
		public void HandlePaused () {
		}
		
		public void HandleResume () {
		}
	}
}
