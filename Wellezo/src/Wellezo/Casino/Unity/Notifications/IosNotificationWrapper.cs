/*
 * iOS notification wrapper built on Unity's iOS NotificationServices. Registering for remote
 * notifications also starts a wait for the device token: a coroutine, hosted on
 * CasinoApp.Instance.features because this class is not a MonoBehaviour, checks once a second for
 * up to five seconds and fires deviceTokenRegistration when a token turns up. Scheduling copies
 * fields into a Unity LocalNotification, and the startup check hands each retrieved push
 * notification to CasinoNotificationManager.
 */
using System.Collections;
using UnityEngine;

namespace Wellezo.Casino.Unity.Notifications
{
	public partial class IosNotificationWrapper : PlatformNotificationWrapper
	{
		/// <summary>
		/// Milliseconds; divided by 1000 for WaitForSeconds, so one second between checks.
		/// </summary>
		private const int DeviceTokenCheckInterval = 1000;

		/// <summary>
		/// Milliseconds of waiting before the token wait gives up.
		/// </summary>
		private const int DeviceTokenCheckTimeout = 5000;

		// Fires when the platform has a device token available.
		public override event PlatformNotificationWrapper.DeviceTokenRegistrationHandler deviceTokenRegistration;

		/// <summary>
		/// Checks for the device token every check interval until it is there (then tells the listeners) or the
		/// timeout has passed.
		/// </summary>
		private void WaitForDeviceTokenSet(double timeout)
		{
			CasinoApp.Instance.features.StartCoroutine(this.WaitForDeviceToken(timeout));
		}

		private IEnumerator WaitForDeviceToken(double timeout)
		{
			// With the 5000 ms timeout: wait, 4000 left, wait, 3000 left, and after the fifth wait
			// 0 is left and the loop ends, so there are at most five one-second waits.
			while (this.GetDeviceToken() == null && timeout > 0)
			{
				yield return new WaitForSeconds(DeviceTokenCheckInterval / 1000f);
				timeout -= DeviceTokenCheckInterval;
			}
			// The token is checked once more after the loop; if it is still missing, the event
			// does not fire.
			if (this.GetDeviceToken() != null && this.deviceTokenRegistration != null)
			{
				this.deviceTokenRegistration();
			}
		}

		public override void RegisterForRemoteNotifications(CasinoNotificationWrappers.CasinoPushNotificationType notificationTypes)
		{
			// Each casino flag that is set maps to the matching iOS flag; with none set the
			// request carries NotificationType.None.
			UnityEngine.iOS.NotificationType types = UnityEngine.iOS.NotificationType.None;
			if ((notificationTypes & CasinoNotificationWrappers.CasinoPushNotificationType.Alert) != 0) types |= UnityEngine.iOS.NotificationType.Alert;
			if ((notificationTypes & CasinoNotificationWrappers.CasinoPushNotificationType.Badge) != 0) types |= UnityEngine.iOS.NotificationType.Badge;
			if ((notificationTypes & CasinoNotificationWrappers.CasinoPushNotificationType.Sound) != 0) types |= UnityEngine.iOS.NotificationType.Sound;
			// The true argument asks for remote notifications as well as local ones.
			UnityEngine.iOS.NotificationServices.RegisterForNotifications(types, true);
			this.WaitForDeviceTokenSet(DeviceTokenCheckTimeout);
		}

		public override void CheckForNotificationsOnStartup()
		{
			foreach (CasinoPushNotification pushNotification in this.RetrievePushNotifications())
			{
				CasinoNotificationManager.Instance.HandleRemoteNotification(pushNotification);
			}
		}

		public override void CancelAllScheduledLocalNotifications()
		{
			UnityEngine.iOS.NotificationServices.CancelAllLocalNotifications();
		}

		public override void ScheduleLocalNotification(CasinoLocalNotification localNotification)
		{
			UnityEngine.iOS.NotificationServices.ScheduleLocalNotification(new UnityEngine.iOS.LocalNotification { alertTitle = localNotification.alertTitle, alertBody = localNotification.alertBody, fireDate = localNotification.fireDate, alertLaunchImage = localNotification.alertLaunchImage, applicationIconBadgeNumber = localNotification.applicationIconBadgeNumber, hasAction = localNotification.hasAction, soundName = localNotification.soundName, timeZone = localNotification.timeZone, userInfo = localNotification.userInfo });
		}

		public override void SetAppBadgeNumber(int badgeNumber)
		{
		}
	}
}
