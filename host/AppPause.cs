// The start (not part of the game): the player leaving the app (--pause-at SECONDS). The Unity player then sends
// OnApplicationPause(true) to the scene's objects (the stand-in player's SendToAll); the host prints the local
// notifications the game has scheduled by then.
using System;
using UnityEngine;
using Wellezo.Casino.Unity.Notifications;

namespace Host
{
	public class AppPause : MonoBehaviour
	{
		private float pauseAt;

		public static void At(float seconds)
		{
			GameObject pause = new GameObject("AppPause");
			DontDestroyOnLoad(pause);
			pause.AddComponent<AppPause>().pauseAt = Time.realtimeSinceStartup + seconds;
		}

		private void Update()
		{
			if (Time.realtimeSinceStartup < this.pauseAt)
			{
				return;
			}
			enabled = false;
			Console.WriteLine("[Host] The player leaves the app (OnApplicationPause)");
			StandInPlayer.SendToAll("OnApplicationPause", true);
			foreach (CasinoLocalNotification notification in CasinoNotificationManager.Instance.platformWrapper.RetrieveLocalNotifications())
			{
				Console.WriteLine("[Host] Local notification in {0:0} s: {1} / {2}", (notification.fireDate - DateTime.Now).TotalSeconds, notification.alertTitle, notification.alertBody);
			}
			Console.WriteLine("[Host] Local notifications scheduled: " + CasinoNotificationManager.Instance.platformWrapper.RetrieveLocalNotifications().Count);
		}
	}
}
