using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Session;
using Wellezo.Casino.Unity.Notifications;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Sweepstakes;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The leagues feature against the web back-end stand-in: its configuration, the user's status and bucket, and
	/// the Ajax calls the leagues screens make.
	/// </summary>
	[Collection("StandInPlayer")]
	public partial class LeaguesFeatureTests : System.IDisposable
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
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			CasinoApp.Instance.user.userData = new PokerUserData { zLiveId = new ZLiveId("guest-1") };
			bool? loaded = null;
			CasinoApp.Instance.features.Request<LeaguesFeature>(LeaguesFeature.Name, (feature, name, successful) => loaded = successful);
			Assert.True(StandInPlayer.Run(() => loaded.HasValue, 10f), "the leagues feature did not load");
			Assert.True(loaded);
			leagues = LeaguesFeature.InstanceIfHasInitialized;
			leagues.UserStatusChanged += status => statuses.Add(status);
		}

		public void Dispose()
		{
			CasinoNotificationManager.Instance.CancelAllScheduledLocalNotifications();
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
			Assert.Equal(15, leagues.previousSeasonSubTiers.Count);
			Assert.Equal(5u, leagues.bucketLeaderboard.user.ranking);
		}

		[Fact]
		public void OptingOutAndInReachesTheServerAndTheCallersHandler()
		{
			AjaxResponse handled = null;
			leagues.OptInOut(false, response => handled = response);
			Assert.True(StandInPlayer.Run(() => handled != null, 10f), "opting out not handled");
			Assert.Single(server.leaguesOptedOut);

			handled = null;
			leagues.OptInOut(true, response => handled = response);
			Assert.True(StandInPlayer.Run(() => handled != null, 10f), "opting in not handled");
			Assert.Empty(server.leaguesOptedOut);
		}

		[Fact]
		public void TheSweepstakesRulesAreFetchedOnceASeasonAndThenServedFromTheCache()
		{
			string rules = null;
			leagues.RequestSweepstakesRulesText(1, text => rules = text);
			Assert.True(StandInPlayer.Run(() => rules != null, 10f), "no rules");

			// A request that fails is sent again on the next ask.
			bool failed = false;
			Application.LogCallback log = (text, stack, type) => failed |= text.Contains("Sweepstakes Rules");
			Application.logMessageReceived += log;
			ServerConfig.Server live = ServerConfig.activeServer;
			ServerConfig.activeServer = new HttpTests.LoopbackServer("http://127.0.0.1:" + HttpTests.FreePort());
			leagues.RequestSweepstakesRulesText(2, text => { });
			ServerConfig.activeServer = live;
			Assert.True(StandInPlayer.Run(() => failed, 10f), "the request did not fail");
			Application.logMessageReceived -= log;
			string secondSeason = null;
			leagues.RequestSweepstakesRulesText(2, text => secondSeason = text);
			Assert.True(StandInPlayer.Run(() => secondSeason != null, 10f), "the failed request was not sent again");

			server.Stop();
			string cached = null;
			leagues.RequestSweepstakesRulesText(1, text => cached = text);
			Assert.Equal(rules, cached);
		}

		[Fact]
		public void TheDailySweepstakesLoadsItsPrizeAndItsEndTime()
		{
			server.sweepstakesPrize = 2500;
			SweepstakesFeature sweepstakes = null;
			CasinoApp.Instance.features.Request<SweepstakesFeature>(SweepstakesFeature.Name, (feature, name, successful) => sweepstakes = successful ? (SweepstakesFeature)feature : null);
			Assert.True(StandInPlayer.Run(() => sweepstakes != null, 10f), "the sweepstakes did not load");

			Assert.True(sweepstakes.isActive);
			Assert.Equal(2500, sweepstakes.TotalPrizeAmount);
			Assert.InRange(sweepstakes.EndTime, System.DateTime.Now, System.DateTime.Now.AddDays(1));
		}

		[Fact]
		public void TheSeasonFirstTimeFlowSeenReachesTheServer()
		{
			leagues.NotifyLeaguesSeasonFtueSeen();

			Assert.True(StandInPlayer.Run(() => server.leaguesFtueSeen.Contains("guest-1"), 10f), "not recorded");
		}
	}
}
