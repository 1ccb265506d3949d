/*
 * A Playmaker action that reads a value from the leagues feature, which becomes the source object
 * once it has loaded.
 */
using HutongGames.PlayMaker;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.Playmaker;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Playmaker
{
  [ActionCategory("Poker")]
  [Tooltip("Gets a value from a property in the Poker Table Model.")]
  public class GetValueFromLeaguesFeature : GetValueFromObject<LeaguesFeature>
  {
    protected override void SetupSource()
    {
      // The source is set asynchronously; until the callback runs with a LeaguesFeature,
      // sourceObject keeps whatever the base class holds.
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void LeaguesFeatureInitialized(Feature feature, string name, bool successful)
    {
      // The handler removes itself so the callback runs once.
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = feature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        sourceObject = leaguesFeature;
      }
    }
  }
}
