/*
 * Supplies the two reward tabs to a dynamic table; each cell carries the localized tab name and
 * whether it is the selected tab. It becomes initialized, and reports two cells, once the leagues
 * feature callback arrives, whether or not a LeaguesFeature was delivered. Selecting cells records
 * the chosen index and asks the table to refresh so the selected flag moves.
 */
using System.Collections.Generic;

using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.Leagues;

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
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      // Neither successful nor the delivered feature is checked here.
      isInitialized = true;
      FireInitializedEvent();
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    public override void HandleCellsSelected(HashSet<int> cellIndices)
    {
      // With several indices the last one enumerated wins, and HashSet order is not defined.
      foreach (int cellIndex in cellIndices)
      {
        selectedTabIndex = cellIndex;
      }

      NotifyShouldRefresh();
    }

    public override bool IsInitialized()
    {
      return isInitialized;
    }

    /// <summary>
    /// Two tabs: the sweepstakes rewards and the in-game tier rewards.
    /// </summary>
    public override int GetCellCount()
    {
      // Zero before the callback, so the table builds nothing early.
      return isInitialized ? 2 : 0;
    }

    public override CheckableDictionary GetTableCellDataAtIndex(int index)
    {
      CheckableDictionary cell = new CheckableDictionary();
      // Index 0 is named as the sweepstakes tab, every other index as the in-game tier tab.
      cell[TierNameDictionaryKey] = LocalizationService.Instance.GetLocalizedText(index == 0 ? SweepstakesTierNameKey : InGameTierNameKey);
      // SelectedCellKey comes from the base class; it is true only for selectedTabIndex, which
      // starts at 0.
      cell[SelectedCellKey] = index == selectedTabIndex;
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
      return nudgeAmount;
    }

    public override string GetCellPrefabName()
    {
      return cellPrefabName;
    }
  }
}
