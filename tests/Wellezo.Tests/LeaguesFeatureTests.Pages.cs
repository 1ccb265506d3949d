using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Tracking.ZTrack.Unity;
using Wellezo.Casino.Unity.Notifications;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Unity.Leagues;
using Wellezo.Poker.Unity.Leagues.EndOfSeason;
using Wellezo.Poker.Unity.Leagues.Ftue;
using Wellezo.Zap.Platform;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The leagues pages (ranking, new interval, sweepstakes, first-time rewards and welcome) and the leagues local
	/// notification, against the web back-end stand-in.
	/// </summary>
	public partial class LeaguesFeatureTests
	{
		private static T Child<T>(GameObject parent, string name) where T : Component
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			return child.AddComponent<T>();
		}

		/// <summary>A prefab of the name under an inactive holder, so that only its instances run.</summary>
		private static GameObject Prefab(string name)
		{
			GameObject holder = new GameObject("Prefabs");
			holder.SetActive(false);
			GameObject prefab = new GameObject(name);
			prefab.transform.parent = holder.transform;
			StandInPlayer.AddAsset(name, prefab);
			return prefab;
		}

		private LeaguesContainerPopup Container(string viewPrefabName)
		{
			Assert.True(StandInPlayer.Run(() => statuses.Contains(LeaguesFeature.UserStatus.PlacedInTier), 10f), "not placed");
			LeaguesContainerPopup popup = new GameObject("LeagueboardContainer").AddComponent<LeaguesContainerPopup>();
			popup.views = new[] { new LeaguesContainerPopup.LeagueUserStatusToView { userStatus = LeaguesFeature.UserStatus.PlacedInTier, prefabName = viewPrefabName } };
			popup.viewRoot = new GameObject("Views").transform;
			popup.loadingSpinnerRoot = new GameObject("Spinner");
			popup.leagueRewardsRoot = new GameObject("Rewards");
			popup.leaguePointsLabel = popup.gameObject.AddComponent<UILabel>();
			popup.fsm = popup.gameObject.AddComponent<PlayMakerFSM>();
			return popup;
		}

		[Fact]
		public void TheLeaguesNotificationIsScheduledHalfwayToTheIntervalsEndAndReplacedAtEachBucketChange()
		{
			int bucketChanges = 0;
			leagues.BucketLeaderboardChanged += () => bucketChanges++;
			new GameObject("LeaguesNotifications").AddComponent<LeaguesNotificationsScheduler>();

			Assert.True(StandInPlayer.Run(() => { leagues.GetBucketLeaderboard(true); return bucketChanges >= 2; }, 20f), "no bucket changes");

			CasinoLocalNotification scheduled = Assert.Single(Scheduled(LeaguesNotificationData.NotificationName));
			Assert.Equal("Halfway there: you are ranked 5 and about to move down", scheduled.alertBody);
			Assert.InRange((scheduled.fireDate - DateTime.Now).TotalSeconds, leagues.SecondsRemainingInInterval / 2 - 60, leagues.SecondsRemainingInInterval / 2);
		}

		private static CasinoLocalNotification[] Scheduled(string notificationName)
		{
			return CasinoNotificationManager.Instance.platformWrapper.RetrieveLocalNotifications().Where(n => notificationName.Equals(n.userInfo[CasinoNotificationManager.NotificationNameKey])).ToArray();
		}

		[Fact]
		public void TheConfigurationsLeaguesNotificationsAreScheduledInPlaceOfTheLastOnes()
		{
			bool reloaded = false;
			CasinoApp.Instance.features.Request<LeaguesFeature>(LeaguesFeature.Name, (feature, name, successful) => reloaded = true, true);
			Assert.True(StandInPlayer.Run(() => reloaded, 10f), "not loaded again");

			foreach (string kind in new[] { LeaguesFeature.EndOfIntervalLocalNotifName, LeaguesFeature.MidWeekLocalNotifName, LeaguesFeature.EndOfSeasonLocalNotifName, LeaguesFeature.ComeBackLocalNotifName })
			{
				Assert.Single(Scheduled(kind));
			}
			LeaguesFeature again = LeaguesFeature.InstanceIfHasInitialized;
			Assert.Equal(again.interval.intervalEnd.ToLocalTime().AddHours(-3), Scheduled(LeaguesFeature.EndOfIntervalLocalNotifName)[0].fireDate);
			Assert.Equal(DayOfWeek.Thursday, Scheduled(LeaguesFeature.MidWeekLocalNotifName)[0].fireDate.DayOfWeek);
		}

		[Fact]
		public void TheRankingViewListsTheBucketWithTheWeekAndTheUsersTierBadgeAndItsFriendsTabTheFriends()
		{
			GameObject prefab = Prefab("LeaguesRankingView");
			RankingView view = prefab.AddComponent<RankingView>();
			view.timeRemainingLabel = Child<CountdownLabel>(prefab, "TimeRemaining");
			view.currentWeekLabel = Child<UILabel>(prefab, "Week");
			view.userTierImage = Child<UISprite>(prefab, "Badge");
			view.userTierLabel = Child<UILabel>(prefab, "Tier");
			view.bucketSource = Child<LeaguesRankingDataSource>(prefab, "Bucket");
			view.bucketSource.rankingType = LeaguesRankingDataSource.RankingType.Bucket;
			view.bucketSource.scrollView = ScrollView();
			view.bucketSource.scrollView.transform.parent = prefab.transform;
			view.friendSource = Child<LeaguesRankingDataSource>(prefab, "Friends");
			view.friendSource.scrollView = view.bucketSource.scrollView;
			view.tableView = Child<DynamicTableView>(prefab, "Table");
			view.tableView.dataSource = view.bucketSource;
			CellPrefab("LeaguesRankingCell", "LeaguesName");
			Prefab(LeaguesFeature.BadgeImageAtlasName).AddComponent<UIAtlas>();

			LeaguesContainerPopup popup = Container("LeaguesRankingView");

			Assert.True(StandInPlayer.Run(() => popup.viewRoot.GetComponentsInChildren<RankingView>().Any(v => v.userTierImage.atlas != null), 10f), "no badge");
			RankingView shown = popup.viewRoot.GetComponentsInChildren<RankingView>().First(v => v.userTierImage.atlas != null);
			Assert.True(StandInPlayer.Run(() => shown.bucketSource.GetScrollView().GetComponentsInChildren<DynamicTableCell>().Length == 5, 10f), "no table");
			Assert.Equal(new[] { "standin4", "standin3", "standin2", "standin1" }, shown.bucketSource.GetScrollView().GetComponentsInChildren<DynamicTableCell>().Take(4).Select(c => c.GetComponent<UILabel>().text));
			Assert.Equal("Week 2", shown.currentWeekLabel.text);
			Assert.Equal("Bronze", shown.userTierLabel.text);
			Assert.Equal("Bronze 3", shown.userTierImage.spriteName);

			shown.FriendButtonPressed();
			Assert.True(StandInPlayer.Run(() => shown.bucketSource.GetScrollView().GetComponentsInChildren<DynamicTableCell>().Length == 1, 10f), "the friends are not listed");
			Assert.Equal(leagues.friendsLeaderboard.players[0].firstName, shown.bucketSource.GetScrollView().GetComponentInChildren<DynamicTableCell>().GetComponent<UILabel>().text);
		}

		private static NewIntervalView.TierDescriptor Tier(GameObject parent, string name)
		{
			return new NewIntervalView.TierDescriptor { tierBackground = Child<UISprite>(parent, name + "Background"), tierLabel = Child<UILabel>(parent, name + "Label") };
		}

		[Fact]
		public void TheNewIntervalViewShowsTheUsersTierAndItsEndClosesTheFlow()
		{
			Prefab(LeaguesButton.LeagueboardPrefabName);
			GameObject prefab = Prefab("LeaguesNewIntervalView");
			NewIntervalView view = prefab.AddComponent<NewIntervalView>();
			view.oldWeekTier = Tier(prefab, "Old");
			view.newWeekTier = Tier(prefab, "New");
			view.heading = Child<UILabel>(prefab, "Heading");
			view.buttonLabel = Child<UILabel>(prefab, "Button");
			view.previousWeekSource = Child<IntervalDataSource>(prefab, "PreviousWeek");
			view.previousWeekSource.intervalStats = new[] { IntervalDataSource.IntervalStat.Rank };
			view.previousWeekSource.scrollView = ScrollView();
			view.currentWeekSource = Child<IntervalDataSource>(prefab, "CurrentWeek");
			view.currentWeekSource.scrollView = view.previousWeekSource.scrollView;
			view.tableView = Child<DynamicTableView>(prefab, "Table");
			view.tableView.dataSource = view.currentWeekSource;

			LeaguesContainerPopup popup = Container("LeaguesNewIntervalView");

			Assert.True(StandInPlayer.Run(() => popup.viewRoot.GetComponentsInChildren<NewIntervalView>().Any(v => v.tableView.CurrentDataSource == v.previousWeekSource && v.newWeekTier.tierLabel.text != null), 10f), "the interval that ended is not shown");
			NewIntervalView shown = popup.viewRoot.GetComponentsInChildren<NewIntervalView>().First(v => v.tableView.CurrentDataSource == v.previousWeekSource);
			Assert.Equal("Bronze", shown.newWeekTier.tierLabel.text);
			Assert.True(leagues.LeaguesNewIntervalManager.ReceivedNewIntervalSignal);
			Assert.Equal(LocalizationService.Instance.GetLocalizedText("leagues.newinterval.nextHeading.same").Replace("%s", "1"), shown.heading.text);
			Assert.Equal("5", shown.previousWeekSource.GetTableCellDataAtIndex(0).GetObject("newInterval.value"));

			shown.SetupNewIntervalDisplay();
			Assert.Same(shown.currentWeekSource, shown.tableView.CurrentDataSource);
			shown.FinishNewIntervalFlow();
			Assert.Contains("LeaguesCloseNewIntervalFinished", popup.fsm.Fsm.EventsSent);
		}

		[Fact]
		public void TheSweepstakesViewLabelsItsButtonsAndEntersTheUserByEmail()
		{
			GameObject view = new GameObject("Sweepstakes");
			NOTNGUITween enter = view.AddComponent<NOTNGUITween>();
			enter.Name = "Sweepstakes.enterSweepstakesButtonText";
			NOTNGUITween done = view.AddComponent<NOTNGUITween>();
			done.Name = "Sweepstakes.doneButtonText";
			done.TriggerKey = "confirmed";
			SweepstakesView sweepstakes = view.AddComponent<SweepstakesView>();
			sweepstakes.fsm = view.AddComponent<PlayMakerFSM>();
			sweepstakes.emailEntryField = view.AddComponent<UIInput>();

			Assert.True(StandInPlayer.Run(() => enter.interactions.Count > 0, 10f), "no button texts");
			Assert.Equal("Enter sweepstakes", enter.interactions[0].value);
			Assert.Equal("confirmed.Done", done.interactions[0].value);

			sweepstakes.emailEntryField.value = "player@example.com";
			sweepstakes.OptInToSweepstakes();
			Assert.True(StandInPlayer.Run(() => server.sweepstakesEmails.Count > 0, 10f), "not entered");
			Assert.Equal("player@example.com", server.sweepstakesEmails.Values.Single());
			Assert.Equal(new[] { "HandleOptInSweepsRequest", "HandleOptInSweepsResponse" }, sweepstakes.fsm.Fsm.EventsSent);
		}

		[Fact]
		public void TheFirstTimeRewardsPopupOpensOnTheInGameTabUnderItsTitle()
		{
			GameObject popupObject = new GameObject("Rewards_Sweeps");
			RewardsPopup popup = popupObject.AddComponent<RewardsPopup>();
			UILabel title = Child<UILabel>(popupObject, "title");
			popup.inGameDataSource = Child<RewardsDataSource>(popupObject, "InGame");
			popup.inGameDataSource.scrollView = ScrollView();
			RewardsTabsDataSource tabs = Child<RewardsTabsDataSource>(popupObject, "Tabs");
			tabs.scrollView = ScrollView();
			popup.tabsTableView = Child<DynamicTableView>(popupObject, "TabsTable");
			popup.tabsTableView.dataSource = tabs;
			popup.inGameRewardsRoot = new GameObject("InGameRewards");
			popup.sweepstakesRewardsRoot = new GameObject("SweepstakesRewards");
			popup.finePrintLabel = Child<UILabel>(popupObject, "FinePrint");

			Assert.True(StandInPlayer.Run(() => !popup.sweepstakesRewardsRoot.activeSelf, 10f), "the sweepstakes tab stays");
			Assert.True(popup.inGameRewardsRoot.activeSelf);
			Assert.Equal(RewardsDataSource.RewardType.InGamePrize, popup.inGameDataSource.rewardType);
			Assert.Equal("Rewards", title.text);
		}

		[Fact]
		public void TheWelcomePageShowsTheSeasonsPrizesDrawsItsLogoFromAnAtlasOfItsOwnAndTracksItsFirstPage()
		{
			CasinoApp.Instance.levers.Set("feature.UnifiedClient.ztrackBatchTimeInSeconds", "0.1");
			ZTrackDispatcher.Instance.UpdateConfiguration();
			ZTrackPhpWrapper.Instance.SetZTrackDispatcher(ZTrackDispatcher.Instance);
			try
			{
				GameObject page = new GameObject("WelcomePage");
				page.SetActive(false);
				WelcomePage welcome = page.AddComponent<WelcomePage>();
				UISprite logo = Child<UISprite>(page, "Logo");
				UIAtlas shared = new GameObject("LeaguesAtlas").AddComponent<UIAtlas>();
				shared.texture = new Texture2D(1, 1);
				logo.atlas = shared;
				typeof(WelcomePage).GetField("leaguesLogo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(welcome, logo);
				Texture2D grandPrize = new Texture2D(1, 1), prize = new Texture2D(1, 1);
				StandInPlayer.AddAsset("LeaguesGrandPrize", grandPrize);
				StandInPlayer.AddAsset("LeaguesPrize", prize);
				welcome.grandPrizeTexture = Child<UITexture>(page, "GrandPrize");
				welcome.normalPrizeTextures = new[] { Child<UITexture>(page, "Prize") };
				page.SetActive(true);

				Func<Dictionary<string, System.Text.Json.JsonElement>, bool> ftuePage = item => item["counter"].GetString() == "leagues_board" && item["phylum"].GetString() == "eos_ftue";
				Assert.True(StandInPlayer.Run(() => { lock (server.trackedBatches) return server.trackedBatches.SelectMany(b => b).Any(ftuePage); }, 10f), "the first page is not tracked");
				Assert.NotSame(shared, logo.atlas);
				Assert.Same(shared.texture, logo.atlas.texture);
				Assert.Same(grandPrize, welcome.grandPrizeTexture.mainTexture);
				Assert.Same(prize, welcome.normalPrizeTextures[0].mainTexture);
			}
			finally
			{
				ZTrackPhpWrapper.Instance.SetZTrackDispatcher(null);
				ZTrackDispatcher.ReleaseInstance();
			}
		}

		[Fact]
		public void TurningTheLeaguesToggleOffAsksInTheSceneAndItsConfirmationOptsTheUserOut()
		{
			new GameObject("Scene").AddComponent<Wellezo.Casino.Unity.Scene>();
			GameObject confirmation = Prefab("Leagues_Notifications_LTP");
			Child<LeagueableToggleNotificationRenderer>(confirmation, "Notification");
			GameObject settings = new GameObject("Settings");
			settings.SetActive(false);
			UIToggle toggle = Child<UIToggle>(settings, "LeaguesToggle");
			toggle.value = true;
			toggle.gameObject.AddComponent<LeaguesOptInOut>().toggle = toggle;
			settings.SetActive(true);
			// The toggle's state (in) is sent once the feature is there; let it come back.
			StandInPlayer.Run(() => false, 1f);
			Assert.NotEmpty(toggle.onChange);

			toggle.value = false;
			LeagueableToggleNotificationRenderer shown = Wellezo.Casino.Unity.Scene.Instance.Container.GetComponentsInChildren<LeagueableToggleNotificationRenderer>().Single();
			Assert.False(shown.showEnableState);
			shown.EnableButtonPressed();

			Assert.True(StandInPlayer.Run(() => server.leaguesOptedOut.Count > 0, 10f), "not opted out");
			Assert.False(toggle.value);
			// The confirmation closes; the settings that hold the toggle stay.
			Assert.True(settings != null, "the settings went");
			Assert.Empty(Wellezo.Casino.Unity.Scene.Instance.Container.GetComponentsInChildren<LeagueableToggleNotificationRenderer>());
		}
	}
}
