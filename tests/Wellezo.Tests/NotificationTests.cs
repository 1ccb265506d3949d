using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.Notifications;
using Wellezo.Poker.Features.LocalNotifs;
using Wellezo.Poker.Notifications;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The notification manager goes through the device's notification services (a stand-in with no push service).
	/// </summary>
	[Collection("StandInPlayer")]
	public class NotificationTests : IDisposable
	{
		private readonly WebBackEnd server = new WebBackEnd();

		public NotificationTests()
		{
			StandInPlayer.Reset();
			HttpTests.PointClientAt(server);
			new CasinoApp();
		}

		public void Dispose()
		{
			CasinoApp.Instance.features.ResetFeature(LocalNotifFeature.Name);
			CasinoNotificationManager.Instance.CancelAllScheduledLocalNotifications();
			ServerRequestManager.Instance.ShutDownRequests();
			server.Stop();
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		[Fact]
		public void TheLocalNotificationsFeatureSchedulesWhatTheServerGivesWhenTheAppRegistersThem()
		{
			server.localNotifications.Add("2|3600|Your daily bonus is waiting");
			bool? loaded = null;
			CasinoApp.Instance.features.Request(LocalNotifFeature.Name, (feature, name, successful) => loaded = successful);
			Assert.True(StandInPlayer.Run(() => loaded.HasValue, 10f));
			Assert.True(loaded);

			CasinoNotificationManager.RegisterLocalNotifications();
			CasinoNotificationManager.RegisterLocalNotifications();

			CasinoLocalNotification scheduled = Assert.Single(CasinoNotificationManager.Instance.platformWrapper.RetrieveLocalNotifications());
			Assert.Equal("Play Now", scheduled.alertTitle);
			Assert.Equal("Your daily bonus is waiting", scheduled.alertBody);
			Assert.InRange((scheduled.fireDate - DateTime.Now).TotalSeconds, 3500, 3600);
			Assert.Equal("2", scheduled.userInfo["type"]);
		}

		[Fact]
		public void OnlyTheChangedNotificationSettingsAreSentAndTheServerKeepsThem()
		{
			server.notificationOptIns["1"] = 0;
			server.notificationOptIns["2"] = 1;
			NotificationSettings settings = null;
			CasinoApp.Instance.features.Request(NotificationSettings.Name, (feature, name, successful) => settings = (NotificationSettings)feature);
			Assert.True(StandInPlayer.Run(() => settings != null, 10f));

			server.notificationOptIns["2"] = 7;
			settings.SetSocialNotificationSetting(true);
			settings.SetFreeChipsNotificationSetting(true);
			settings.UpdateSettings();

			Assert.True(StandInPlayer.Run(() => server.notificationOptIns["1"] == 1, 10f));
			Assert.Equal(7, server.notificationOptIns["2"]);
		}

		[Fact]
		public void ARegisteredDeviceReportsItsPushTokenAndSettings()
		{
			bool registered = false;
			PlatformNotificationWrapper wrapper = CasinoNotificationManager.Instance.platformWrapper;
			wrapper.deviceTokenRegistration += () => registered = true;
			CasinoNotificationManager.Instance.RegisterForRemoteNotifications(CasinoNotificationWrappers.CasinoPushNotificationType.Alert | CasinoNotificationWrappers.CasinoPushNotificationType.Badge);

			Assert.True(StandInPlayer.Run(() => registered, 1.5f));
			Assert.Matches("^[0-9a-f]{64}$", wrapper.GetDeviceToken());
			Assert.True(wrapper.GetAppPNSettings().alertState);
			Assert.False(wrapper.GetAppPNSettings().soundState);
		}
	}
}
