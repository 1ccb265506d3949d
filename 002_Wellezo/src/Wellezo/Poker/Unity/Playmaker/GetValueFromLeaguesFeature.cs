using HutongGames.PlayMaker;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.Playmaker;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Playmaker
{
  [ActionCategory("Poker")]
  [Tooltip("Gets a value from a property in the Poker Table Model.")]
  public class GetValueFromLeaguesFeature : GetValueFromObject<LeaguesFeature>
  {
    protected override void SetupSource()
    {
      FeatureManager.Instance.AddInitializationListener(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void LeaguesFeatureInitialized(Feature feature, string name, bool successful)
    {
      FeatureManager.Instance.RemoveInitializationListener(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = feature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        Source = leaguesFeature;
      }
    }
  }
}
