using System.Collections.Generic;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Wellezo.Poker.Unity.Leagues.Ftue
{
  public class RewardsTabsDataSource : DynamicTableDataSource
  {
    private const string TierNameDictionaryKey = "TierName";
    private const string SweepstakesTierNameKey = "leagues.rewardspopup.sweepstakes";
    private const string InGameTierNameKey = "leagues.rewardspopup.tier";

    public float cellBufferRatio;
    public float nudgeAmount;
    public UIScrollView scrollView;
    public string cellPrefabName;

    private bool isInitialized;
    private int selectedTabIndex;

    private void Start()
    {
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
    }

    private void OnDestroy()
    {
    }

    public override void HandleCellsSelected(HashSet<int> cellIndices)
    {
    }
  }
}
