using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;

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
		public int baseBarHeight;
		public int maxBarHeight;
		public int noDataBarHeight;

		private bool featureInitialized;
		private bool badgeAtlasLoaded;
		private UIAtlas badgeAtlas;
		private int maxInterval;

		private void Start()
		{
		}

		private void OnDestroy()
		{
		}

		private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
		{
		}

		private void ImageAtlasLoaded(GameObject imageAtlas)
		{
		}
	}
}
