using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Session;
using Wellezo.Poker.Features.Leagues;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The leagues feature against the web back-end stand-in: its configuration, the user's status and bucket, and
	/// the Ajax calls the leagues screens make.
	/// </summary>
	[Collection("StandInPlayer")]
	public class LeaguesFeatureTests : System.IDisposable
	{
		private readonly WebBackEnd server = new WebBackEnd();
		private readonly LeaguesFeature leagues;
		private readonly List<LeaguesFeature.UserStatus> statuses = new List<LeaguesFeature.UserStatus>();

		public LeaguesFeatureTests()
		{
			StandInPlayer.Reset();
			HttpTests.PointClientAt(server);
			SessionHelper.instance = new SessionHelper { internalSessionToken = "session-1" };
			new CasinoApp();
			bool? loaded = null;
			CasinoApp.Instance.features.Request<LeaguesFeature>(LeaguesFeature.Name, (feature, name, successful) => loaded = successful);
			Assert.True(StandInPlayer.Run(() => loaded.HasValue, 10f), "the leagues feature did not load");
			Assert.True(loaded);
			leagues = LeaguesFeature.InstanceIfHasInitialized;
			leagues.UserStatusChanged += status => statuses.Add(status);
		}

		public void Dispose()
		{
			ServerRequestManager.Instance.ShutDownRequests();
			SessionHelper.instance = null;
			server.Stop();
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		[Fact]
		public void TheUserIsPlacedInATierAndItsBucketIsListedInRankOrder()
		{
			Assert.True(StandInPlayer.Run(() => statuses.Contains(LeaguesFeature.UserStatus.PlacedInTier), 10f), "no status");
			Assert.Equal(1, leagues.season.seasonId);
			Assert.Equal(15, leagues.subTiers.Count);
			Assert.Equal(5u, leagues.bucketLeaderboard.user.ranking);
		}
	}
}
