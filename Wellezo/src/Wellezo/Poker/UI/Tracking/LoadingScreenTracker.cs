/*
 * Holds two timing schedules, tracking and error, each with a start delay, a timed duration and a
 * closing wait. TrackFlow runs one schedule as a coroutine. It waits out the delay, records the
 * start time and sets shouldKeepTiming for the duration. It then calls the given action with the
 * end time and clears the flag before the final wait.
 */
using System.Collections;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Tracking
{	
	public class LoadingScreenTracker: Behavior
	{
		#region inspector fields
		public float trackStartDelaySeconds = 5;
		public float trackLastDurationSeconds = 5;
		public float trackWaitSeconds = 5;
		
		public float errorStartDelaySeconds = 10;
		public float errorLastDurationSeconds = 10;
		public float errorWaitSeconds = 10;
		#endregion

		private float trackingStartTime = 0.0f;
		private bool shouldKeepTiming = false;
		private bool didWarningTick = false;

		#region monobehavior methods
		private void OnEnable() {
        }

		private void OnDisable() {
        }
		#endregion

        private delegate void TrackAction(float currentTime);

		#region private methods
        private IEnumerator TrackFlow(TrackAction trackAction, float startDelaySeconds, float timerDurationSeconds, 
			float waitSeconds) {
			yield return new WaitForSeconds(startDelaySeconds);
			
			// Shared fields: two flows running at once would overwrite each other's start time and
			// flag.
			this.trackingStartTime = Time.time;
			
			this.shouldKeepTiming = true;
			
			yield return new WaitForSeconds(timerDurationSeconds);
			
			var endTime = Time.time;
			
			// With the default tracking values of 5, 5 and 5, timing starts about 5 seconds in,
			// the action gets a time about 5 seconds after trackingStartTime, and the coroutine
			// ends about 15 seconds in.
			trackAction(endTime);
			
			this.shouldKeepTiming = false;
			
			yield return new WaitForSeconds(waitSeconds);
		}
		
		private void SendZTrackCall(float currentTime) {
        }

		private void LogWarning(float currentTime) {
        }
		#endregion
	}
}
