/*
 * Fetches a set of local notifications, keyed by type, from the server with the getLocalNotifs
 * command. The data and the enabled flag are static, so all instances share them. After a
 * successful fetch, ScheduleLocalNotifications runs each time the notification manager raises
 * localNotificationRegistration. Failure logs the error code and turns notifications off. Dispose
 * unhooks the handler and clears both the static data and the flag.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.Notifications;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

namespace Wellezo.Poker.Features.LocalNotifs
{
	[CasinoFeature(Name)]
	public class LocalNotifFeature : EPRequestFeature
	{
		public const string Name = "LocalNotif";

		public const string LogChannel = "LocalNotif";

		private const string DefaultTitleLocKey = "bucketName.playnow";

		private const string Command = "getLocalNotifs";
		private const string NotificationsKey = "localNotifs";
		private const string TitleKey = "title";
		private const string BodyKey = "body";
		private const string DelayKey = "delay";
		private const string TypeKey = "type";

		/// <summary>
		/// This flag is true only while localNotificationsData is non-null, because HandleSuccess
		/// and Dispose set the two together. The scheduler relies on that before it enumerates the
		/// data.
		/// </summary>
		public static bool notificationsEnabled = false;

		private static CheckableDictionary localNotificationsData;

		protected override EPRequest GetRequest()
		{
			return new EPCommandRequest(Command);
		}

		protected override bool ValidateResponse(EPResponse response)
		{
			return response.payload.ContainsKey(NotificationsKey);
		}

		protected override void Dispose(bool disposing)
		{
			CasinoNotificationManager.localNotificationRegistration -= ScheduleLocalNotifications;
			localNotificationsData = null;
			notificationsEnabled = false;
		}

		/// <summary>
		/// Keeps the notifications the server gives (by their LocalNotificationType) for the next time the app
		/// registers its local notifications.
		/// </summary>
		protected override void HandleSuccess(EPResponse response)
		{
			// An absent key gives null, which turns notifications off even though the request
			// succeeded.
			localNotificationsData = response.payload.GetChecked<CheckableDictionary>(NotificationsKey, null);
			notificationsEnabled = localNotificationsData != null;
			// Removing the handler before adding it keeps one subscription when several replies
			// succeed, so each registration schedules every notification once rather than once per
			// reply.
			CasinoNotificationManager.localNotificationRegistration -= ScheduleLocalNotifications;
			CasinoNotificationManager.localNotificationRegistration += ScheduleLocalNotifications;
			this.FinishInitialization(true);
		}

		protected override void HandleFailure(EPResponse response)
		{
			Log.Warning(LogChannel, "Local notifications not loaded: {0}", response.errorCode);
			notificationsEnabled = false;
			this.FinishInitialization(false);
		}

		private static void ScheduleLocalNotifications()
		{
			// When notifications are disabled, this guard also keeps the scheduler from
			// enumerating null data.
			if (notificationsEnabled)
			{
				ScheduleReceivedNotifications();
			}
		}

		/// <summary>
		/// Schedules each received notification its delay (in seconds) from now, under its title or the default one.
		/// </summary>
		private static void ScheduleReceivedNotifications()
		{
			// Each entry's key is its notification type, and it goes back out in userInfo under
			// "type". Entries whose value is not a dictionary are skipped.
			foreach (KeyValuePair<string, object> entry in localNotificationsData)
			{
				CheckableDictionary notification = entry.Value as CheckableDictionary;
				if (notification == null)
				{
					continue;
				}
				CasinoLocalNotification localNotification = new CasinoLocalNotification();
				localNotification.alertTitle = notification.GetChecked<string>(TitleKey, LocalizationService.Get(DefaultTitleLocKey));
				// A missing body gives an empty string, and a missing title falls back to the
				// localized default title.
				localNotification.alertBody = notification.GetChecked<string>(BodyKey, string.Empty);
				// A delay of 3600 gives a fire date one hour after this call, and a missing delay
				// gives the current moment. The time is taken from the local clock.
				localNotification.fireDate = DateTime.Now.AddSeconds(notification.GetChecked<double>(DelayKey, 0.0));
				localNotification.hasAction = true;
				localNotification.userInfo = new Dictionary<string, object> { { TypeKey, entry.Key } };
				CasinoNotificationManager.Instance.ScheduleLocalNotification(localNotification);
			}
		}
	}
}
