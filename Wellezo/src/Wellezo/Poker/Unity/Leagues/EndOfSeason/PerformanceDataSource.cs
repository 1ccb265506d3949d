/*
 * Supplies one table cell per interval of a league season. When the leagues feature initializes
 * with a season, the interval count is stored and FireInitializedEvent lets the table build; until
 * then the cell count is zero. Each cell's bar height scales that interval's league points against
 * the best interval of the season. Its color and name come from the tier the interval was played
 * in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
	public class PerformanceDataSource : DynamicTableDataSource
	{
		private const string CellTitleKey = "seasonPerformance.Title";
		private const string CellEnabledKey = "seasonPerformance.Enabled";
		private const string CellHeightKey = "seasonPerformance.CellHeight";
		private const string CellBarColorKey = "seasonPerformance.CellColor";
		private const string CellSpriteKey = "seasonPerformance.CellSprite";
		private const string CellAtlasKey = "seasonPerformance.CellAtlas";
		private const string CellIntervalInactive = "seasonPerformance.IntervalInactive";
		private const string TitleLocKey = "leagues.endofseason.performanceTitle";
		private const string TierNameFormat = "leagues.tier.name";

		public float cellBufferRatio;
		public float startingVerticalOffset;
		public UIScrollView scrollView;
		public string cellPrefabName;
		/// <summary>
		/// Inactive cells use noDataBarHeight, and active cells range from baseBarHeight up to
		/// maxBarHeight.
		/// </summary>
		public int baseBarHeight;
		public int maxBarHeight;
		public int noDataBarHeight;

		/// <summary>
		/// Set once the leagues feature has delivered a season.
		/// </summary>
		private bool featureInitialized;
		private bool badgeAtlasLoaded;
		private UIAtlas badgeAtlas;
		private int maxInterval;

		private LeaguesFeature leaguesFeature;

		private void Start()
		{
			CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
		}

		private void OnDestroy()
		{
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
		}

		/// <summary>
		/// The handler removes itself on the first callback. A feature with no season leaves this
		/// source uninitialized.
		/// </summary>
		private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
		{
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

			leaguesFeature = genericFeature as LeaguesFeature;

			if (null != leaguesFeature && null != leaguesFeature.season)
			{
				maxInterval = leaguesFeature.season.totalIntervals;
				featureInitialized = true;
				FireInitializedEvent();
			}
		}

		public override bool IsInitialized()
		{
			return featureInitialized;
		}

		public override int GetCellCount()
		{
			// Reports no cells until the feature has initialized.
			return featureInitialized ? maxInterval : 0;
		}

		/// <summary>
		/// One interval of the season: a bar as high as its league points against the season's best interval, in the
		/// colour of the tier it was played in; an interval without stats shows a low inactive bar.
		/// </summary>
		public override CheckableDictionary GetTableCellDataAtIndex(int index)
		{
			// The cell index is used directly as the interval key, while the title shows index +
			// 1. A null performance map makes every cell inactive.
			Dictionary<int, PlayerIntervalStats> performance = leaguesFeature.seasonPerformance ?? new Dictionary<int, PlayerIntervalStats>();
			PlayerIntervalStats stats;
			bool active = performance.TryGetValue(index, out stats) && stats.statsExist;
			// best starts at 1, so the division below has a nonzero divisor even when every
			// interval has 0 points.
			ulong best = 1;
			foreach (PlayerIntervalStats interval in performance.Values)
			{
				best = Math.Max(best, interval.leaguesPoints);
			}

			List<LeaguesSubTierData> subTiers = leaguesFeature.subTiers;
			// An inactive interval, or a tier outside the subTiers range, gets the default color
			// and an empty name.
			LeaguesSubTierData subTier = active && null != subTiers && stats.tier >= 0 && stats.tier < subTiers.Count ? subTiers[stats.tier] : null;

			CheckableDictionary cell = new CheckableDictionary();
			cell[CellTitleKey] = LocalizationService.Instance.GetLocalizedText(TitleLocKey, index + 1);
			cell[CellEnabledKey] = active;
			cell[CellIntervalInactive] = !active;
			// Example: base 20, max 120, 50 points and a best of 200 give 20 + 100 * 50 / 200 =
			// 45, and the best interval gets the full 120.
			cell[CellHeightKey] = active ? baseBarHeight + (int)((ulong)(maxBarHeight - baseBarHeight) * stats.leaguesPoints / best) : noDataBarHeight;
			cell[CellBarColorKey] = null == subTier ? LeaguesSubTierData.defaultTierColor : subTier.tierColor;
			cell[CellSpriteKey] = null == subTier ? string.Empty : LocalizationService.Instance.GetLocalizedText(TierNameFormat, subTier.localizedName);
			// The badgeAtlas field, which is null unless it has been assigned.
			cell[CellAtlasKey] = badgeAtlas;
			return cell;
		}

		public override UIScrollView GetScrollView()
		{
			return scrollView;
		}

		public override float GetCellBufferRatio()
		{
			return cellBufferRatio;
		}

		public override float GetFirstCellPositionNudge()
		{
			return startingVerticalOffset;
		}

		public override string GetCellPrefabName()
		{
			return cellPrefabName;
		}

		private void ImageAtlasLoaded(GameObject imageAtlas)
		{
		}
	}
}
