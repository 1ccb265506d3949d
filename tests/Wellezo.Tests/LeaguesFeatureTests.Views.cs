using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Unity.Leagues;
using Wellezo.Poker.Unity.Leagues.EndOfSeason;
using Wellezo.Poker.Unity.Leagues.Ftue;
using Wellezo.Poker.Unity.Leagues.Playmaker;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The leagues views against the web back-end stand-in, made as their prefabs would hold them.
	/// </summary>
	public partial class LeaguesFeatureTests
	{
		/// <summary>An inactive view object, activated once its table listens.</summary>
		private static T View<T>(string name) where T : Component
		{
			GameObject view = new GameObject(name);
			view.SetActive(false);
			return view.AddComponent<T>();
		}

		/// <summary>A cell prefab that shows the value under the key through a bound label.</summary>
		private static void CellPrefab(string cellPrefabName, string key)
		{
			GameObject cell = new GameObject(cellPrefabName);
			cell.AddComponent<DynamicTableCell>();
			cell.AddComponent<StreamingJob>();
			DictionaryLabelTextUpdater label = cell.AddComponent<DictionaryLabelTextUpdater>();
			label.label = cell.AddComponent<UILabel>();
			label.dictionaryKey = key;
			StandInPlayer.AddAsset(cellPrefabName, cell);
		}

		/// <summary>A table of the source's cells.</summary>
		private static DynamicTableCell[] TableOf(DynamicTableDataSource source, string cellPrefabName, string key)
		{
			CellPrefab(cellPrefabName, key);
			GameObject tableObject = new GameObject("Table");
			tableObject.SetActive(false);
			tableObject.AddComponent<DynamicTableView>().dataSource = source;
			tableObject.SetActive(true);
			StandInPlayer.Frame();
			source.gameObject.SetActive(true);
			StandInPlayer.Run(() => false, 0.3f);
			return source.GetScrollView().GetComponentsInChildren<DynamicTableCell>();
		}

		private static UIScrollView ScrollView()
		{
			GameObject scroll = new GameObject("Scroll");
			scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 300f, 2000f);
			return scroll.AddComponent<UIScrollView>();
		}

		[Fact]
		public void TheLeaderboardViewListsTheBucketInRankOrder()
		{
			Assert.True(StandInPlayer.Run(() => leagues.bucketLeaderboard != null, 10f), "no bucket");
			LeaguesRankingDataSource source = View<LeaguesRankingDataSource>("Bucket");
			source.rankingType = LeaguesRankingDataSource.RankingType.Bucket;
			source.scrollView = ScrollView();

			DynamicTableCell[] cells = TableOf(source, "LeaguesRankingCell", "LeaguesName");

			Assert.Equal(new[] { "standin4", "standin3", "standin2", "standin1", leagues.bucketLeaderboard.user.firstName }, cells.Select(c => c.GetComponent<UILabel>().text));
			Assert.True((bool)source.GetTableCellDataAtIndex(0).GetObject("LeaguesInPromotionZone"));
			Assert.True((bool)source.GetTableCellDataAtIndex(4).GetObject("LeaguesInDemotionZone"));
		}

		[Fact]
		public void TheFriendsLeaderboardLoadsAndTheRankingViewListsItInRankOrder()
		{
			Assert.True(StandInPlayer.Run(() => leagues.bucketLeaderboard != null && leagues.friendsLeaderboard != null, 10f), "no leaderboards");
			string zid = leagues.bucketLeaderboard.user.firstName;
			server.AddFriends(zid + ":2001");
			server.AddFriends(zid + ":2002");
			server.leaguesPoints["2001"] = 10;
			server.leaguesPoints["2002"] = 30;
			leagues.GetBucketLeaderboard(true);
			Assert.True(StandInPlayer.Run(() => leagues.friendsLeaderboard.players.Count == 3, 10f), "no friends");
			LeaguesRankingDataSource source = View<LeaguesRankingDataSource>("Friends");
			source.rankingType = LeaguesRankingDataSource.RankingType.Friend;
			source.scrollView = ScrollView();

			DynamicTableCell[] cells = TableOf(source, "LeaguesRankingCell", "LeaguesName");

			Assert.Equal(new[] { "2002", "2001", zid }, cells.Select(c => c.GetComponent<UILabel>().text));
			Assert.True((bool)source.GetTableCellDataAtIndex(2).GetObject("Highlight"));
		}

		[Fact]
		public void TheLeaguesPopupShowsTheViewOfTheUsersStatusOnceItIsKnown()
		{
			LeaguesContainerPopup popup = new GameObject("LeagueboardContainer").AddComponent<LeaguesContainerPopup>();
			popup.views = new[] { new LeaguesContainerPopup.LeagueUserStatusToView { userStatus = LeaguesFeature.UserStatus.PlacedInTier, prefabName = "LeaguesRankingView" } };
			popup.viewRoot = new GameObject("Views").transform;
			popup.loadingSpinnerRoot = new GameObject("Spinner");
			popup.leagueRewardsRoot = new GameObject("Rewards");
			popup.leaguePointsLabel = popup.gameObject.AddComponent<UILabel>();

			Assert.True(StandInPlayer.Run(() => popup.viewRoot.childCount > 0, 10f), "no view");
			Assert.Equal(1, popup.viewRoot.childCount);
			Assert.StartsWith("LeaguesRankingView", popup.viewRoot.GetChild(0).name);
			Assert.Equal(LeaguesFeature.UserStatus.PlacedInTier, leagues.LeagueUserStatus);
			Assert.StartsWith("Rank ", popup.leaguePointsLabel.text);

			// Once the popup is gone, the bucket's updates no longer reach it.
			Object.Destroy(popup.gameObject);
			StandInPlayer.Frame();
			popup.leaguePointsLabel.text = string.Empty;
			bool updated = false;
			leagues.OnScoreUpdateForSignificantIntervalEvent.For(() => updated = true);
			leagues.GetBucketLeaderboard(true);
			Assert.True(StandInPlayer.Run(() => updated, 10f), "no bucket update");
			Assert.Equal(string.Empty, popup.leaguePointsLabel.text);
		}

		[Fact]
		public void TheRulesViewShowsTheSeasonsSweepstakesRules()
		{
			GameObject view = new GameObject("Rules");
			LeaguesSweepstakesRulesView rules = view.AddComponent<LeaguesSweepstakesRulesView>();
			rules.rulesText = view.AddComponent<UITextList>();
			rules.loadingSpinnerRoot = new GameObject("Spinner");

			Assert.True(StandInPlayer.Run(() => rules.rulesText.paragraphs.Count > 0, 10f), "no rules shown");
			Assert.StartsWith("Season 1 sweepstakes", rules.rulesText.paragraphs[0]);
			Assert.False(rules.loadingSpinnerRoot.activeSelf);
		}

		private LeaguesFeature LoadAgain()
		{
			LeaguesFeature loaded = null;
			CasinoApp.Instance.features.Request<LeaguesFeature>(LeaguesFeature.Name, (feature, name, successful) => loaded = (LeaguesFeature)feature, true);
			Assert.True(StandInPlayer.Run(() => loaded != null && loaded.LeagueUserStatus == LeaguesFeature.UserStatus.InPostseason, 10f), "not in the postseason");
			return loaded;
		}

		[Fact]
		public void TheSeasonsResultIsToShowUntilItsPopupIsFinished()
		{
			PlayerPrefs.DeleteAll();
			server.leaguesPostseason = true;
			LeaguesFeature postseason = LoadAgain();
			Assert.Equal(1, postseason.seasonPerformanceId);
			Assert.NotEqual(postseason.seasonPerformanceId, postseason.lastViewedSeasonPerformanceId);
			PerformanceDataSource performance = View<PerformanceDataSource>("Performance");
			performance.scrollView = ScrollView();
			performance.cellPrefabName = "PerformanceCell";
			Assert.Equal(4, TableOf(performance, "PerformanceCell", "seasonPerformance.Title").Length);
			Assert.Equal(new object[] { true, true, false, false }, Enumerable.Range(0, 4).Select(i => performance.GetTableCellDataAtIndex(i).GetObject("seasonPerformance.Enabled")));

			new GameObject("LeaguesEOSContainer").AddComponent<EndOfSeasonPopup>().FinishEndOfSeasonSummary();

			LeaguesFeature again = LoadAgain();
			Assert.Equal(again.seasonPerformanceId, again.lastViewedSeasonPerformanceId);
		}

		[Fact]
		public void InThePostseasonTheLeaguesButtonShowsTheSeasonsResultWithItsSweepstakesPrizes()
		{
			PlayerPrefs.DeleteAll();
			server.leaguesPostseason = true;
			LoadAgain();
			Wellezo.Poker.PokerRouter router = new Wellezo.Poker.PokerRouter();
			Host.LeaguesScene.AddTo(new GameObject("Lobby"));
			StandInPlayer.Run(null, 0.1f);

			router.RequestDestination(LeaguesButton.CreateLeagueboardDestination);

			EndOfSeasonPopup shown = null;
			Assert.True(StandInPlayer.Run(() => (shown = Object.FindObjectsOfType<EndOfSeasonPopup>().FirstOrDefault(p => p.GetComponentInChildren<PerformanceDataSource>().GetCellCount() == 4)) != null, 10f), "no season's result");
			Assert.Equal(new object[] { "Grand prize", "Prize" }, shown.GetComponentsInChildren<RewardsDataSource>().SelectMany(r => Enumerable.Range(0, r.GetCellCount()).Select(i => r.GetTableCellDataAtIndex(i).GetObject(RewardsDataSource.NameKey))));
		}

		[Fact]
		public void TheFirstTimeFlowPlacesTheUserInItsTierAndItsEndReachesTheServer()
		{
			Assert.True(StandInPlayer.Run(() => statuses.Contains(LeaguesFeature.UserStatus.PlacedInTier), 10f), "not placed");
			TierPlacementDataSource source = View<TierPlacementDataSource>("Tiers");
			source.scrollView = ScrollView();
			source.maxSubtiersToDisplay = 3;
			source.cellPrefabName = "TierCell";

			DynamicTableCell[] cells = TableOf(source, "TierCell", "TierName");

			Assert.Equal(5, cells.Length);
			Assert.True((bool)source.GetTableCellDataAtIndex(0).GetObject("PlacedInTier"));
			Assert.False((bool)source.GetTableCellDataAtIndex(1).GetObject("PlacedInTier"));
			Assert.True((bool)source.GetTableCellDataAtIndex(0).GetObject("PlacedInSubtier0"));

			new LeaguesNotifyServerFtueFinished().OnEnter();
			Assert.True(StandInPlayer.Run(() => server.leaguesFtueSeen.Contains("guest-1"), 10f), "not recorded");
			Assert.False(leagues.LeaguesNewIntervalManager.ReceivedNewIntervalSignal);
		}
	}
}
