using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;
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

    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    public void SetLeaguePointAmount(long leaguePointAmount)
    {
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
    }

    public void UpdateAvailablePrizes()
    {
    }
  }
}
