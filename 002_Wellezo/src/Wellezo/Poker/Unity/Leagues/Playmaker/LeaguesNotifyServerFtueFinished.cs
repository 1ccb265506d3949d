using HutongGames.PlayMaker;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues.Playmaker
{
  [ActionCategory("Leagues")]
  [Tooltip("Notifies the server that the user has finished viewing the new season FTUE on the mobile.")]
  public class LeaguesNotifyServerFtueFinished : FsmStateAction
  {
    public override void OnEnter()
    {
      FeatureManager.Instance.AddInitializationListener(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      FeatureManager.Instance.RemoveInitializationListener(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;
      if (leaguesFeature != null)
      {
        leaguesFeature.SendEndOfSeasonViewedRequest();

        leaguesFeature.LeaguesNewIntervalManager.ReceivedNewIntervalSignal = false;
      }
    }
  }
}
