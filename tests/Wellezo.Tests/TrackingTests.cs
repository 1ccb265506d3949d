using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Network;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Tracking.ZTrack.Unity;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Events tracked through the ZTrack tracker go to the dispatcher, which sends them in batches to the web stand-in.
	/// </summary>
	[Collection("StandInPlayer")]
	public class TrackingTests : IDisposable
	{
		private readonly WebBackEnd server = new WebBackEnd();

		public TrackingTests()
		{
			StandInPlayer.Reset();
			PlayerPrefs.DeleteAll();
			HttpTests.PointClientAt(server);
			new CasinoApp();
			CasinoApp.Instance.levers.Set("feature.UnifiedClient.ztrackBatchTimeInSeconds", "0.1");
			CasinoApp.Instance.levers.Set("feature.UnifiedClient.maxItemCountPerBatch", "2");
		}

		public void Dispose()
		{
			ZTrackPhpWrapper.Instance.SetZTrackDispatcher(null);
			ZTrackDispatcher.ReleaseInstance();
			ServerRequestManager.Instance.ShutDownRequests();
			server.Stop();
			CasinoApp.Release();
			StandInPlayer.Reset();
			PlayerPrefs.DeleteAll();
		}

		private static void StartDispatcher()
		{
			ZTrackDispatcher.Instance.UpdateConfiguration();
			ZTrackPhpWrapper.Instance.SetZTrackDispatcher(ZTrackDispatcher.Instance);
		}

		private List<string> Counters(int batch)
		{
			return server.trackedBatches[batch].Select(item => item["counter"].GetString()).ToList();
		}

		[Fact]
		public void TrackedEventsReachTheWebBackEndInBatchesOldestFirst()
		{
			StartDispatcher();
			new ZTrackTracker().TrackEvent("first", "lobby", "click");
			new ZTrackTracker().TrackEvent("second", "lobby", "click");
			new ZTrackTracker().TrackEvent("third", "lobby", "click");

			// The web stand-in adds the batches on its own threads, under their lock.
			Assert.True(StandInPlayer.Run(() => { lock (server.trackedBatches) return server.trackedBatches.Sum(b => b.Count) == 3; }, 10f));
			Assert.Equal(new[] { "first", "second" }, Counters(0));
			Assert.Equal(new[] { "third" }, Counters(1));
			Assert.Equal("lobby", server.trackedBatches[0][0]["kingdom"].GetString());
		}

		[Fact]
		public void AnItemWaitingWhenTheAppPausesIsSentOnceAfterItResumes()
		{
			StartDispatcher();
			new ZTrackTracker().TrackEvent("waiting", "lobby");
			ZTrackDispatcher.Instance.OnAppPaused();
			ZTrackDispatcher.Instance.OnAppResumed();

			Assert.True(StandInPlayer.Run(() => { lock (server.trackedBatches) return server.trackedBatches.Count > 0; }, 10f));
			StandInPlayer.Run(() => false, 1f);
			lock (server.trackedBatches)
			{
				Assert.Equal(new[] { "waiting" }, server.trackedBatches.SelectMany(b => b).Select(item => item["counter"].GetString()));
			}
		}

		[Fact]
		public void ItemsThatFailToSendAreStoredAndSentAfterARestart()
		{
			StartDispatcher();
			server.Stop();
			new ZTrackTracker().TrackEvent("kept", "lobby");
			Assert.True(StandInPlayer.Run(() => PlayerPrefs.HasKey("ztrackItems"), 10f));

			ZTrackDispatcher.ReleaseInstance();
			WebBackEnd restarted = new WebBackEnd();
			HttpTests.PointClientAt(restarted);
			try
			{
				StartDispatcher();
				Assert.True(StandInPlayer.Run(() => restarted.trackedBatches.Count == 1, 10f));
				Assert.Equal("kept", restarted.trackedBatches[0][0]["counter"].GetString());
				Assert.False(PlayerPrefs.HasKey("ztrackItems"));
			}
			finally
			{
				restarted.Stop();
			}
		}
	}
}
