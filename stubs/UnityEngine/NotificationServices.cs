// Stand-in for the engine's iOS notification services (UnityEngine.iOS): there is no device push service here. Once
// the app registers for remote notifications the device has a token (random, the same for the whole run), as a device
// gets one from its push service; no remote notification is received; local notifications are kept as scheduled and
// listed back until cancelled.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.iOS
{
	[Flags]
	public enum NotificationType { None = 0, Badge = 1, Sound = 2, Alert = 4 }

	public class LocalNotification
	{
		public DateTime fireDate;
		public string alertTitle;
		public string alertBody;
		public string alertLaunchImage;
		public int applicationIconBadgeNumber;
		public bool hasAction;
		public string soundName;
		public string timeZone;
		public IDictionary userInfo;
	}

	public class RemoteNotification
	{
		public string alertBody;
		public bool hasAction;
		public string soundName;
		public int applicationIconBadgeNumber;
		public IDictionary userInfo;
	}

	public static class NotificationServices
	{
		private static readonly List<LocalNotification> scheduled = new List<LocalNotification>();

		public static NotificationType enabledNotificationTypes { get; private set; }
		public static byte[] deviceToken { get; private set; }
		public static LocalNotification[] scheduledLocalNotifications { get { lock (scheduled) return scheduled.ToArray(); } }
		public static RemoteNotification[] remoteNotifications { get { return new RemoteNotification[0]; } }

		public static void RegisterForNotifications(NotificationType types, bool registerForRemote)
		{
			enabledNotificationTypes = types;
			if (registerForRemote && deviceToken == null)
			{
				byte[] token = new byte[32];
				new System.Random().NextBytes(token);
				deviceToken = token;
			}
		}

		public static void ScheduleLocalNotification(LocalNotification notification) { lock (scheduled) scheduled.Add(notification); }
		public static void CancelAllLocalNotifications() { lock (scheduled) scheduled.Clear(); }
	}
}
