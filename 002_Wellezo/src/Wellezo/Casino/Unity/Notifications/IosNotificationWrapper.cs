using UnityEngine;

namespace Wellezo.Casino.Unity.Notifications
{
	public partial class IosNotificationWrapper : PlatformNotificationWrapper
	{
		private const int DeviceTokenCheckInterval = 1000;

		private const int DeviceTokenCheckTimeout = 5000;

		// Fires when the platform has a device token available.
		public override event PlatformNotificationWrapper.DeviceTokenRegistrationHandler deviceTokenRegistration;

		private void WaitForDeviceTokenSet(double timeout)
		{
		}

		public override void RegisterForRemoteNotifications(CasinoNotificationWrappers.CasinoPushNotificationType notificationTypes)
		{
		}

		public override void CheckForNotificationsOnStartup()
		{
		}

		public override void CancelAllScheduledLocalNotifications()
		{
		}

		public override void ScheduleLocalNotification(CasinoLocalNotification localNotification)
		{
		}

		public override void SetAppBadgeNumber(int badgeNumber)
		{
		}
	}
}
