/*
 * Feeds the user's lifetime league points into the linked RewardsDataSource once the leagues
 * feature has loaded. Start registers for the feature's initialization and OnDestroy removes that
 * registration, so the callback is not kept for a destroyed view.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Unity.Leagues.Ftue;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
  public class RewardsView : Behavior
  {
    public RewardsDataSource dataSource;

    private void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      // If the callback delivers something other than a LeaguesFeature, the data source is left
      // untouched.
      if (null != leaguesFeature)
      {
        dataSource.SetLeaguePointAmount(leaguesFeature.LeagueUserInfo.LifetimeLeaguePoints);
      }
    }
  }
}
