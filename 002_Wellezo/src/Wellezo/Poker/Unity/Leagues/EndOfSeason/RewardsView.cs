using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Unity.Leagues.Ftue;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
  public class RewardsView : Behavior
  {
    public RewardsDataSource dataSource;

    private void Start()
    {
      FeatureManager.Instance.AddInitializationListener(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      FeatureManager.Instance.RemoveInitializationListener(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        dataSource.SetLeaguePointAmount(leaguesFeature.LeagueUserInfo.LifetimeLeaguePoints);
      }
    }
  }
}
