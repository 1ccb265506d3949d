/*
 * Supplies a dynamic table with the current season's prizes of one reward type, each cell holding
 * the prize's image URL and translated name. It requests the leagues feature in Start, keeps it,
 * and becomes initialized only when the callback delivers a LeaguesFeature. UpdateAvailablePrizes
 * rebuilds the list. It runs on that callback, from SetLeaguePointAmount (which RewardsView calls)
 * and from RewardsPopup, and asks the table to refresh only after initialization.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues.Ftue
{
  public class RewardsDataSource : DynamicTableDataSource
  {
    public enum RewardType
    {
      SweepstakesGrandPrize = 0,
      SweepstakesPrize = 1,
      InGamePrize = 2,
    }

    public const string ImageKey = "RewardImage";
    public const string NameKey = "RewardName";

    public float cellBufferRatio;
    public float nudgeAmount;
    public UIScrollView scrollView;
    public RewardType rewardType;
    public string cellPrefabName;

    private long leaguePointAmount;
    private List<LeaguesSeasonData.PrizeData> eligiblePrizes;
    private bool isInitialized;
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
    /// The table refreshes only if the feature has already loaded; before that the list is rebuilt
    /// but the table is not told.
    /// </summary>
    public void SetLeaguePointAmount(long leaguePointAmount)
    {
      this.leaguePointAmount = leaguePointAmount;

      UpdateAvailablePrizes();
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      // The handler removes itself so this setup runs once.
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      leaguesFeature = genericFeature as LeaguesFeature;

      // A null or wrong-type feature leaves the source uninitialized, so the table shows no cells
      // and no initialized event fires.
      isInitialized = null != leaguesFeature;
      // The list is built before the initialized event so the table sees the prizes as soon as it
      // hears of it.
      UpdateAvailablePrizes();

      if (isInitialized)
      {
        FireInitializedEvent();
      }
    }

    /// <summary>
    /// The prizes of the season of the kind shown: the sweepstakes grand prize, the other sweepstakes prizes, or
    /// none for the in-game rewards (the season holds no in-game prize list).
    /// </summary>
    public void UpdateAvailablePrizes()
    {
      // A fresh list on each call, so repeated calls never duplicate prizes.
      eligiblePrizes = new List<LeaguesSeasonData.PrizeData>();

      LeaguesSeasonData season = null == leaguesFeature ? null : leaguesFeature.season;
      if (null != season && rewardType == RewardType.SweepstakesGrandPrize && null != season.sweepstakesGrandPrize)
      {
        eligiblePrizes.Add(season.sweepstakesGrandPrize);
      }
      else if (null != season && rewardType == RewardType.SweepstakesPrize && null != season.sweepstakesPrizes)
      {
        eligiblePrizes.AddRange(season.sweepstakesPrizes);
      }

      if (isInitialized)
      {
        NotifyShouldRefresh();
      }
    }

    public override bool IsInitialized()
    {
      return isInitialized;
    }

    public override int GetCellCount()
    {
      // Zero before the first UpdateAvailablePrizes call, while the list is still null.
      return null == eligiblePrizes ? 0 : eligiblePrizes.Count;
    }

    public override CheckableDictionary GetTableCellDataAtIndex(int index)
    {
      CheckableDictionary cell = new CheckableDictionary();
      // index must be within GetCellCount, because the list is read directly.
      cell[ImageKey] = eligiblePrizes[index].imageUrl;
      cell[NameKey] = eligiblePrizes[index].translatedName;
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
