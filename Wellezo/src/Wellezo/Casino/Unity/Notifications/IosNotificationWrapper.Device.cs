using System;
using System.Collections.Generic;
using UnityEngine.iOS;

namespace Wellezo.Casino.Unity.Notifications
{
	/// <summary>
	/// What the wrapper reads from the device's notification services.
	/// </summary>
	public partial class IosNotificationWrapper
	{
		/// <summary>
		/// The device token as hex, or null while the device has none.
		/// </summary>
		public override string GetDeviceToken()
		{
			byte[] token = NotificationServices.deviceToken;
			return (token == null) ? null : BitConverter.ToString(token).Replace("-", string.Empty).ToLowerInvariant();
		}

		public override PNSettings GetAppPNSettings()
		{
			NotificationType types = NotificationServices.enabledNotificationTypes;
			return new PNSettings { alertState = (types & NotificationType.Alert) != 0, badgeState = (types & NotificationType.Badge) != 0, soundState = (types & NotificationType.Sound) != 0 };
		}

		public override List<CasinoLocalNotification> RetrieveLocalNotifications()
		{
			List<CasinoLocalNotification> notifications = new List<CasinoLocalNotification>();
			foreach (LocalNotification scheduled in NotificationServices.scheduledLocalNotifications)
			{
				notifications.Add(new CasinoLocalNotification { alertTitle = scheduled.alertTitle, alertBody = scheduled.alertBody, fireDate = scheduled.fireDate, alertLaunchImage = scheduled.alertLaunchImage, applicationIconBadgeNumber = scheduled.applicationIconBadgeNumber, hasAction = scheduled.hasAction, soundName = scheduled.soundName, timeZone = scheduled.timeZone, userInfo = scheduled.userInfo });
			}
			return notifications;
		}

		public override List<CasinoPushNotification> RetrievePushNotifications()
		{
			List<CasinoPushNotification> notifications = new List<CasinoPushNotification>();
			foreach (RemoteNotification received in NotificationServices.remoteNotifications)
			{
				notifications.Add(new CasinoPushNotification { id = CasinoPushNotification.DefaultPushNotificationId, alertBody = received.alertBody, hasAction = received.hasAction, soundName = received.soundName, applicationIconBadgeNumber = received.applicationIconBadgeNumber, userInfo = received.userInfo });
			}
			return notifications;
		}
	}
}
