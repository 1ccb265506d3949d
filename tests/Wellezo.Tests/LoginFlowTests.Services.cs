using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Unity.Notifications;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The casino services the scene starts: ZTrack and the app store take the levers that load after login, the
	/// crash reporter hears of the start and the login, and the device's push token reaches the web back end.
	/// </summary>
	public partial class LoginFlowTests
	{
		[Fact]
		public void TheLeversLoadedAfterLoginSetTheZTrackBatchSize()
		{
			web.levers["feature.UnifiedClient.ztrackBatchTimeInSeconds"] = "0.1";
			web.levers["feature.UnifiedClient.maxItemCountPerBatch"] = "1";
			LogInAsANewGuest();
			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.levers.Get("feature.UnifiedClient.maxItemCountPerBatch", 0) == 1, 10f));

			for (int i = 0; i < 3; i++)
			{
				ZTrackPhpWrapper.Instance.TrackEvent("after_levers", "test");
			}

			Func<List<List<Dictionary<string, JsonElement>>>> withOurs = () =>
			{
				lock (web.trackedBatches) return web.trackedBatches.Where(batch => batch.Exists(item => item.ContainsKey("counter") && item["counter"].ToString() == "after_levers")).ToList();
			};
			Assert.True(StandInPlayer.Run(() => withOurs().Count == 3, 10f), "the events were not sent one a batch");
			Assert.All(withOurs(), batch => Assert.Single(batch));
		}

		[Fact]
		public void OnceTheLeversLoadTheAppStoreSyncsTheEconomyAtTheirInterval()
		{
			web.levers[MecoAppStore.MecoSyncIntervalLeverKey] = "1";
			web.levers[MecoAppStore.MecoFullSyncThresholdLeverKey] = "1";
			web.AddPackage(EconomyTests.Sku + ":1000:0.99");
			RuntimePlatform platform = Application.platform;
			Application.platform = RuntimePlatform.MetroPlayerX64;
			int syncs = 0;
			PurchaseManager.AppStoreCatalogUpdatedHandler synced = () => Interlocked.Increment(ref syncs);
			PurchaseManager.Instance.appStoreCatalogUpdated += synced;
			try
			{
				LogInAsANewGuest();
				Assert.True(StandInPlayer.Run(() => Volatile.Read(ref syncs) >= 3, 10f), "the economy synced " + syncs + " times");
			}
			finally
			{
				PurchaseManager.Instance.appStoreCatalogUpdated -= synced;
				PurchaseManager.Instance.OnLogout(CasinoApp.Instance.user);
				Application.platform = platform;
			}
		}

		[Fact]
		public void TheScenesCrashReporterGetsTheVersionAtStartAndTheUserAtLogin()
		{
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(TextWriter.Synchronized(log));
			User user;
			try
			{
				user = LogInAsANewGuest();
			}
			finally
			{
				Console.SetOut(console);
			}

			Assert.Contains("CrashReporter breadcrumb version::" + Application.version, log.ToString());
			Assert.Contains("CrashReporter user " + user.userData.uid, log.ToString());
		}

		[Fact]
		public void AtLoginTheDevicesPushTokenGoesToTheWebBackEnd()
		{
			User user = LogInAsANewGuest();

			string token = CasinoNotificationManager.Instance.platformWrapper.GetDeviceToken();
			Assert.NotNull(token);
			Assert.True(StandInPlayer.Run(() => { lock (web.deviceTokens) return web.deviceTokens.ContainsKey(user.userData.zid); }, 10f), "no device token sent");
			Assert.Equal(token, web.deviceTokens[user.userData.zid]);
		}
	}
}
