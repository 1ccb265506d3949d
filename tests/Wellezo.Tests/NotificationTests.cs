using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.Notifications;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The notification manager goes through the device's notification services (a stand-in with no push service).
	/// </summary>
	[Collection("StandInPlayer")]
	public class NotificationTests : IDisposable
	{
		public NotificationTests()
		{
			StandInPlayer.Reset();
			new CasinoApp();
		}

		public void Dispose()
		{
			CasinoNotificationManager.Instance.CancelAllScheduledLocalNotifications();
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		[Fact]
		public void AScheduledLocalNotificationIsKeptAndListedUntilCancelled()
		{
			DateTime fireDate = DateTime.Now.AddHours(1);
			CasinoNotificationManager.Instance.ScheduleLocalNotification(new CasinoLocalNotification { alertBody = "Your free chips are ready", fireDate = fireDate });

			List<CasinoLocalNotification> listed = CasinoNotificationManager.Instance.platformWrapper.RetrieveLocalNotifications();
			Assert.Single(listed);
			Assert.Equal("Your free chips are ready", listed[0].alertBody);
			Assert.Equal(fireDate, listed[0].fireDate);

			CasinoNotificationManager.Instance.CancelAllScheduledLocalNotifications();
			Assert.Empty(CasinoNotificationManager.Instance.platformWrapper.RetrieveLocalNotifications());
		}

		[Fact]
		public void ADeviceWithoutAPushTokenNeverReportsARegistration()
		{
			bool registered = false;
			PlatformNotificationWrapper wrapper = CasinoNotificationManager.Instance.platformWrapper;
			wrapper.deviceTokenRegistration += () => registered = true;
			CasinoNotificationManager.Instance.RegisterForRemoteNotifications(CasinoNotificationWrappers.CasinoPushNotificationType.Alert | CasinoNotificationWrappers.CasinoPushNotificationType.Badge);

			StandInPlayer.Run(() => registered, 1.5f);
			Assert.False(registered);
			Assert.Null(wrapper.GetDeviceToken());
			Assert.True(wrapper.GetAppPNSettings().alertState);
			Assert.False(wrapper.GetAppPNSettings().soundState);
		}
	}
}
