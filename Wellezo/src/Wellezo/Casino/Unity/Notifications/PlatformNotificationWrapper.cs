/*
 * Platform-independent contract that CasinoNotificationManager calls for token lookup,
 * registration, scheduling, retrieval, badge and settings; the manager constructs the iOS
 * implementation.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Unity.Notifications
{
	public abstract class PlatformNotificationWrapper
	{
		public delegate void DeviceTokenRegistrationHandler();

		/// <summary>
		/// Raised once a device token becomes available; CheckDeviceRegistration subscribes to it
		/// while GetDeviceToken returns null.
		/// </summary>
		public abstract event PlatformNotificationWrapper.DeviceTokenRegistrationHandler deviceTokenRegistration;

		public void SendPushNotification(CasinoPushNotification pushNotification)
		{
		}

		/// <summary>
		/// Null means no token yet: the manager then waits for deviceTokenRegistration instead of
		/// sending one.
		/// </summary>
		public abstract string GetDeviceToken();

		public abstract void RegisterForRemoteNotifications(CasinoNotificationWrappers.CasinoPushNotificationType notificationTypes);

		public abstract void CheckForNotificationsOnStartup();

		public abstract void CancelAllScheduledLocalNotifications();

		public abstract List<CasinoLocalNotification> RetrieveLocalNotifications();

		public abstract List<CasinoPushNotification> RetrievePushNotifications();

		public abstract void ScheduleLocalNotification(CasinoLocalNotification localNotification);

		public abstract void SetAppBadgeNumber(int badgeNumber);

		public abstract PNSettings GetAppPNSettings();
	}
}
