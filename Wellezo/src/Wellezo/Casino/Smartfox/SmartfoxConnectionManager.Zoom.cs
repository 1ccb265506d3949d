namespace Wellezo.Casino.Smartfox {
	public partial class SmartfoxConnectionManager : Wellezo.Casino.Zoom.IZoomFeature {
		public SmartfoxSession session {
			get { return activeSession; }
		}

		public void AddSessionCreatedListener (NewActiveSessionHandler handler) {
			newActiveSession += (oldSession, newSession) => {
				if (newSession != null) {
					handler(oldSession, newSession);
				}
			};
			if (activeSession != null) {
				handler(null, activeSession);
			}
		}

		public string GetGameConfigVariable (string key) {
			return CasinoApp.Instance.levers.Get<string>(key, null);
		}

		public int GetGameConfigVariableAsInt (string key, int defaultValue) {
			return CasinoApp.Instance.levers.Get(key, defaultValue);
		}
	}
}
