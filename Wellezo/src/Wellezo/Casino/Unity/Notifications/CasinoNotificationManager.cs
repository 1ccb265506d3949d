using Wellezo.Casino.Auth;
using Wellezo.Casino.Config;
using Wellezo.Casino.Network;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Core.Util;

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

		/// <summary>
		/// Once the user is logged in, the device's token goes to the web back end and the push settings are tracked.
		/// </summary>
		private void OnUserLoginComplete(User user)
		{
			this.CheckDeviceRegistration();
			this.TrackPNSettings();
		}

		/// <summary>
		/// The app's new user is followed to its login; the app registers for remote notifications.
		/// </summary>
		public void OnAppUserChanged(User oldUser, User newUser)
		{
			if (oldUser != null)
			{
				oldUser.loginCompleted -= this.OnUserLoginComplete;
			}
			if (newUser != null)
			{
				newUser.loginCompleted += this.OnUserLoginComplete;
				this.RegisterForRemoteNotifications(CasinoNotificationWrappers.CasinoPushNotificationType.Alert | CasinoNotificationWrappers.CasinoPushNotificationType.Badge | CasinoNotificationWrappers.CasinoPushNotificationType.Sound);
			}
		}

		/// <summary>
		/// Tracks whether the device shows the app's alerts, badges and sounds.
		/// </summary>
		public void TrackPNSettings()
		{
			PNSettings settings = this.platformWrapper.GetAppPNSettings();
			ZTrackPhpWrapper.Instance.TrackEvent(PNCounter, PNKingdom, settings.alertState ? PNFlagOn : PNFlagOff, settings.badgeState ? PNFlagOn : PNFlagOff, settings.soundState ? PNFlagOn : PNFlagOff);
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
			this.isHandlingDeviceTokenReceived = false;
			Log.Warning(LogUtil.ChannelMessage(Channel, "The device token was not set: error {0}", response.errorCode));
		}

		private void HandleDeviceTokenSetRequestSuccess(EPResponse response)
		{
			this.isHandlingDeviceTokenReceived = false;
			this.didSendDeviceToken = true;
			string deviceToken = this.platformWrapper.GetDeviceToken();
			LocalStorage.instance.SetStringForUser(DeviceTokenStorageKey, deviceToken);
			Log.Info(LogUtil.ChannelMessage(Channel, "Device token {0} set", deviceToken));
		}

		/// <summary>
		/// Sends the device's token to the web back end unless it was sent for this user; a device that has no token
		/// yet is checked again once it has one.
		/// </summary>
		public void CheckDeviceRegistration()
		{
			string deviceToken = this.platformWrapper.GetDeviceToken();
			if (deviceToken == null)
			{
				this.platformWrapper.deviceTokenRegistration -= this.CheckDeviceRegistration;
				this.platformWrapper.deviceTokenRegistration += this.CheckDeviceRegistration;
				return;
			}
			this.didSendDeviceToken = deviceToken == LocalStorage.instance.GetStringForUser(DeviceTokenStorageKey, null);
			if (this.didSendDeviceToken || this.isHandlingDeviceTokenReceived)
			{
				return;
			}
			this.isHandlingDeviceTokenReceived = true;
			new SetDeviceTokenRequest(deviceToken).Send(null, this.HandleDeviceTokenSetRequestSuccess, this.HandleDeviceTokenSetRequestFailure);
		}
	}
}
