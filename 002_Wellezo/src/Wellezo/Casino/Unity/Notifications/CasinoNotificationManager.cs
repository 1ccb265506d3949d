using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Unity.Notifications
{
	public partial class CasinoNotificationManager : Singleton<CasinoNotificationManager>
	{
		public delegate void LocalNotificationRegistrationHandler();

		public const int ResetAppBadgeNumber = -1;

		public const int DefaultAppBadgeNumber = 1;

		public const string DeviceTokenSentKey = "DeviceTokenSentKey";

		public const string DeviceTokenStorageKey = "PushNotificationDeviceTokenKey";

		public const string Channel = "CasinoNotificationManager";

		private const string PNFlagOn = "on";

		private const string PNFlagOff = "off";

		private const string PNCounter = "player";

		private const string PNKingdom = "settings";

		public static event CasinoNotificationManager.LocalNotificationRegistrationHandler localNotificationRegistration;

		protected bool didSendDeviceToken;

		protected bool isHandlingDeviceTokenReceived;

		public PlatformNotificationWrapper platformWrapper;

		public CasinoPushNotification pushNotificationClicked;

		public CasinoLocalNotification localNotificationClicked;

		/// <summary>
		/// The device's notifications go through the platform wrapper the tree has, the iOS one.
		/// </summary>
		public CasinoNotificationManager()
		{
			this.platformWrapper = new IosNotificationWrapper();
		}

		public virtual void HandleRemoteNotification(CasinoPushNotification pushNotification)
		{
		}

		public virtual void HandleLocalNotification(CasinoLocalNotification localNotification)
		{
		}

		/// <summary>
		/// Sets the local notifications anew: the scheduled ones are cancelled and each feature that listens
		/// schedules its own.
		/// </summary>
		public static void RegisterLocalNotifications()
		{
			Instance.CancelAllScheduledLocalNotifications();
			if (localNotificationRegistration != null)
			{
				localNotificationRegistration();
			}
		}

		private void SubscribeTrackPNSetting()
		{
		}

		private void UnsubscribeTrackPNSetting()
		{
		}

		private void OnUserLoginComplete(User user)
		{
		}

		private void OnAppUserChanged(User oldUser, User newUser)
		{
		}

		public void TrackPNSettings()
		{
		}

		public void ScheduleLocalNotification(CasinoLocalNotification localNotification)
		{
			this.platformWrapper.ScheduleLocalNotification(localNotification);
		}

		public void SendPushNotificaton(CasinoPushNotification pushNotification)
		{
		}

		public void SetAppBadgeNumber(int badgeNumber)
		{
		}

		public void CheckForNotificationsOnStartup()
		{
			this.platformWrapper.CheckForNotificationsOnStartup();
		}

		public void CancelAllScheduledLocalNotifications()
		{
			this.platformWrapper.CancelAllScheduledLocalNotifications();
		}

		public void RegisterForRemoteNotifications(CasinoNotificationWrappers.CasinoPushNotificationType notificationTypes)
		{
			this.platformWrapper.RegisterForRemoteNotifications(notificationTypes);
		}

		private void HandleDeviceTokenSetRequestFailure(EPResponse response)
		{
		}

		private void HandleDeviceTokenSetRequestSuccess(EPResponse response)
		{
		}

		public void CheckDeviceRegistration()
		{
		}
	}
}
