/*
 * Unity component that receives the app's pause and resume callback through OnApplicationPause.
 */
using UnityEngine;

namespace Economy {
	public class AppPauseListener : MonoBehaviour {
		private static string LOG_TAG = "APP_PAUSE_LISTENER";

		public void OnApplicationPause(bool paused) {
		}
	}
}
