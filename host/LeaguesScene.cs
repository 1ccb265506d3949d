// The start (not part of the game): the lobby's leagues button, and the leagues popup with its ranking view as their
// prefabs would hold them. The prefabs are engine assets and are not written; this builds the components and the
// references the views' inspector fields would hold, so that the game's own code runs on them: the button registers
// the lobby's LeaguesCreateLeagueboard destination, which shows the popup, which shows the view of the user's status;
// the scene object the leagues confirmation popup goes in, and the settings' leagues toggle that opens it; the
// end-of-season popup that the destination shows once the season is over (its result by week, league points, prizes).
using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Unity.Leagues;
using Wellezo.Poker.Unity.Leagues.EndOfSeason;
using Wellezo.Poker.Unity.Leagues.Ftue;

namespace Host
{
	public class LeaguesScene : MonoBehaviour
	{
		/// <summary>Turn the settings' leagues toggle off and confirm it, once the ranking shows (--leagues-opt-out).</summary>
		public static bool optOut;

		private bool printed;
		private bool friendsPrinted;
		private LeaguesButton button;
		private UIToggle toggle;

		/// <summary>The leagues button in the lobby, and the popup, view and cell prefabs it shows.</summary>
		public static void AddTo(GameObject lobby)
		{
			GameObject prefabs = new GameObject("LeaguesPrefabs");
			prefabs.SetActive(false);
			LeaguesContainerPopup popup = Prefab(prefabs, LeaguesButton.LeagueboardPrefabName).AddComponent<LeaguesContainerPopup>();
			popup.views = new[] { new LeaguesContainerPopup.LeagueUserStatusToView { userStatus = LeaguesFeature.UserStatus.PlacedInTier, prefabName = "LeaguesRankingView" } };
			popup.viewRoot = Child<Transform>(popup.gameObject);
			popup.loadingSpinnerRoot = NGUITools.AddChild(popup.gameObject);
			popup.leagueRewardsRoot = NGUITools.AddChild(popup.gameObject);
			popup.leaguePointsLabel = Child<UILabel>(popup.gameObject);
			popup.fsm = popup.gameObject.AddComponent<PlayMakerFSM>();

			RankingView view = Prefab(prefabs, "LeaguesRankingView").AddComponent<RankingView>();
			view.timeRemainingLabel = Child<CountdownLabel>(view.gameObject);
			view.currentWeekLabel = Child<UILabel>(view.gameObject);
			view.userTierImage = Child<UISprite>(view.gameObject);
			view.userTierLabel = Child<UILabel>(view.gameObject);
			UIScrollView scroll = Child<UIScrollView>(view.gameObject);
			scroll.gameObject.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 300f, 2000f);
			view.bucketSource = Child<LeaguesRankingDataSource>(view.gameObject);
			view.bucketSource.rankingType = LeaguesRankingDataSource.RankingType.Bucket;
			view.bucketSource.scrollView = scroll;
			view.friendSource = Child<LeaguesRankingDataSource>(view.gameObject);
			view.friendSource.rankingType = LeaguesRankingDataSource.RankingType.Friend;
			view.friendSource.scrollView = scroll;
			view.tableView = Child<DynamicTableView>(view.gameObject);
			view.tableView.dataSource = view.bucketSource;

			Prefab(prefabs, LeaguesFeature.BadgeImageAtlasName).AddComponent<UIAtlas>();
			GameObject cell = Prefab(prefabs, "LeaguesRankingCell");
			cell.AddComponent<DynamicTableCell>();
			cell.AddComponent<StreamingJob>();
			DictionaryLabelTextUpdater label = cell.AddComponent<DictionaryLabelTextUpdater>();
			label.label = cell.AddComponent<UILabel>();
			label.dictionaryKey = "LeaguesName";
			DictionaryLabelTextUpdater score = Child<DictionaryLabelTextUpdater>(cell);
			score.label = score.gameObject.AddComponent<UILabel>();
			score.dictionaryKey = "LeaguesScore";

			EndOfSeasonPopup endOfSeason = Prefab(prefabs, LeaguesButton.EndOfSeasonPopupName).AddComponent<EndOfSeasonPopup>();
			Child<PerformanceDataSource>(endOfSeason.gameObject);
			LeaguePointsLabel points = Child<LeaguePointsLabel>(endOfSeason.gameObject);
			points.targetLabel = points.gameObject.AddComponent<UILabel>();
			points.useCurrentSeason = true;
			Child<RewardsView>(endOfSeason.gameObject).dataSource = Child<RewardsDataSource>(endOfSeason.gameObject);
			Child<RewardsDataSource>(endOfSeason.gameObject).rewardType = RewardsDataSource.RewardType.SweepstakesPrize;

			new GameObject("Scene").AddComponent<Scene>();
			GameObject confirmation = Prefab(prefabs, "Leagues_Notifications_LTP");
			Child<LeagueableToggleNotificationRenderer>(confirmation).name = "Notification";
			GameObject settings = NGUITools.AddChild(lobby);
			settings.SetActive(false);
			UIToggle toggle = Child<UIToggle>(settings);
			toggle.value = true;
			toggle.gameObject.AddComponent<LeaguesOptInOut>().toggle = toggle;
			settings.SetActive(true);

			LeaguesButton button = NGUITools.AddChild(lobby).AddComponent<LeaguesButton>();
			button.displayRoot = NGUITools.AddChild(button.gameObject);
			button.endOfWeekEffectsRoot = NGUITools.AddChild(button.gameObject);
			LeaguesScene scene = button.gameObject.AddComponent<LeaguesScene>();
			scene.button = button;
			scene.toggle = toggle;
		}

		/// <summary>Before the leagues destination, as the player taps the button only once it shows (the user's leagues
		/// status is known).</summary>
		public static void WaitForTheButton(string destination, float end)
		{
			LeaguesButton button = FindObjectOfType<LeaguesButton>();
			if (destination == LeaguesButton.CreateLeagueboardDestination && button != null)
			{
				StandInPlayer.Run(() => button.displayRoot.activeSelf && LeaguesFeature.InstanceIfHasInitialized != null
					&& LeaguesFeature.InstanceIfHasInitialized.LeagueUserStatus != LeaguesFeature.UserStatus.UserNotInExperiment, end - Time.realtimeSinceStartup);
			}
		}

		private static GameObject Prefab(GameObject prefabs, string name)
		{
			GameObject prefab = NGUITools.AddChild(prefabs);
			prefab.name = name;
			StandInPlayer.AddAsset(name, prefab);
			return prefab;
		}

		private static T Child<T>(GameObject parent) where T : Component
		{
			GameObject child = NGUITools.AddChild(parent);
			return child.GetComponent<T>() ?? child.AddComponent<T>();
		}

		/// <summary>Prints what the ranking view shows once its table is filled, then taps its friends tab and prints that;
		/// in the postseason, what the end-of-season popup shows.</summary>
		private void Update()
		{
			PrintFriends();
			PrintEndOfSeason();
			RankingView shown = printed ? null : FindObjectsOfType<RankingView>().FirstOrDefault(v => !string.IsNullOrEmpty(v.userTierLabel.text) && v.bucketSource.scrollView.GetComponentsInChildren<DynamicTableCell>().Length > 0);
			if (shown != null)
			{
				printed = true;
				Console.WriteLine("[Host] Leagues ranking: {0}, tier {1}; bucket: {2}; new week effect {3}; the popup's league points: {4}", shown.currentWeekLabel.text, shown.userTierLabel.text,
					string.Join(", ", shown.bucketSource.scrollView.GetComponentsInChildren<DynamicTableCell>().Select(c => c.GetComponent<UILabel>().text)),
					button.endOfWeekEffectsRoot.activeSelf ? "shown" : "hidden", FindObjectOfType<LeaguesContainerPopup>().leaguePointsLabel.text);
				shown.FriendButtonPressed();
				if (optOut)
				{
					toggle.value = false;
					LeagueableToggleNotificationRenderer confirmation = Scene.Instance.Container.GetComponentsInChildren<LeagueableToggleNotificationRenderer>().First();
					Console.WriteLine("[Host] Leagues toggle off: the confirmation shows in the scene (to take part: {0}); confirm", confirmation.showEnableState);
					confirmation.EnableButtonPressed();
				}
			}
		}

		private void PrintFriends()
		{
			RankingView shown = !printed || friendsPrinted ? null : FindObjectsOfType<RankingView>().FirstOrDefault(v => v.tableView.CurrentDataSource == v.friendSource && v.friendSource.GetCellCount() > 0
				&& v.friendSource.scrollView.GetComponentsInChildren<DynamicTableCell>().Length == v.friendSource.GetCellCount());
			if (shown != null)
			{
				friendsPrinted = true;
				Console.WriteLine("[Host] Leagues friends: {0}", string.Join(", ", shown.friendSource.scrollView.GetComponentsInChildren<DynamicTableCell>()
					.Select(c => string.Join(" ", c.GetComponentsInChildren<UILabel>().Select(l => l.text)) + " points")));
			}
		}

		private void PrintEndOfSeason()
		{
			EndOfSeasonPopup popup = printed ? null : FindObjectsOfType<EndOfSeasonPopup>().FirstOrDefault(p => p.GetComponentInChildren<PerformanceDataSource>().GetCellCount() > 0);
			if (popup != null)
			{
				printed = true;
				PerformanceDataSource performance = popup.GetComponentInChildren<PerformanceDataSource>();
				LeaguesFeature leagues = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;
				Console.WriteLine("[Host] Leagues end of season {0} ({1}): played weeks {2} of {3}; league points {4}; sweepstakes prizes: {5}", leagues.seasonPerformanceId, leagues.LeagueUserStatus,
					string.Join(" ", Enumerable.Range(0, performance.GetCellCount()).Where(i => (bool)performance.GetTableCellDataAtIndex(i).GetObject("seasonPerformance.Enabled")).Select(i => i + 1)),
					performance.GetCellCount(), popup.GetComponentInChildren<LeaguePointsLabel>().targetLabel.text,
					string.Join(", ", popup.GetComponentsInChildren<RewardsDataSource>().SelectMany(r => Enumerable.Range(0, r.GetCellCount()).Select(i => r.GetTableCellDataAtIndex(i).GetObject(RewardsDataSource.NameKey)))));
			}
		}
	}
}
