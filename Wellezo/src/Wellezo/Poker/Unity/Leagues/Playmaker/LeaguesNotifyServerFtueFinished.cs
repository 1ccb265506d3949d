/*
 * PlayMaker action that, on entering, requests the leagues feature; once it loads, the action
 * sends the end of season viewed request and clears the new interval signal.
 */
using HutongGames.PlayMaker;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Leagues.Playmaker
{
  [ActionCategory("Leagues")]
  [Tooltip("Notifies the server that the user has finished viewing the new season FTUE on the mobile.")]
  public class LeaguesNotifyServerFtueFinished : FsmStateAction
  {
    public override void OnEnter()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;
      if (leaguesFeature != null)
      {
        leaguesFeature.SendEndOfSeasonViewedRequest();

        // LeaguesButton reads this signal to show its end of week effect, so clearing it turns
        // that effect off the next time the button updates its effects.
        leaguesFeature.LeaguesNewIntervalManager.ReceivedNewIntervalSignal = false;
      }
    }
  }
}
