/*
 * PlayMaker action that fires eventToFire when the leagues user status equals statusToMatch. On
 * entering it requests the feature; once loaded, it fires at once if the current status matches.
 * Otherwise it listens on OnNewLeagueStatus and fires on each matching status. Leaving the state
 * removes both the pending initialization handler and the status listener, and with no feature
 * nothing fires.
 */
using HutongGames.PlayMaker;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Leagues.Playmaker
{
  [ActionCategory("Leagues")]
  [Tooltip("Waits until the leagues user status matches then fires the given event. Does not fire anything if there is no leagues feature")]
  public class LeaguesWaitForUserStatus : FsmStateAction
  {
    /// <summary>
    /// Must be a UserStatus member name spelled exactly, for example PlacedInTier; Enum.Parse is
    /// case-sensitive here and throws on an unknown name.
    /// </summary>
    [RequiredField]
    [Title("Status To Match")]
    public string statusToMatch;

    [Title("Event to fire when matching")]
    public FsmEvent eventToFire;

    public override void OnEnter()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    public override void OnExit()
    {
      RemoveLeaguesEventHandlers();
    }

    private void OnDestroy()
    {
      RemoveLeaguesEventHandlers();
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      if (leaguesFeature != null)
      {
        LeaguesFeature.UserStatus leagueUserStatus = (LeaguesFeature.UserStatus)System.Enum.Parse(typeof(LeaguesFeature.UserStatus), statusToMatch);

        if (leaguesFeature.LeagueUserStatus == leagueUserStatus)
        {
          Fsm.Event(eventToFire);

          // Returning here means no listener is added when the status already matches.
          return;
        }

        leaguesFeature.OnNewLeagueStatus.For(OnUserStatusChanged);
      }
    }

    private void OnUserStatusChanged(LeaguesFeature.UserStatus newStatus)
    {
      LeaguesFeature.UserStatus leagueUserStatus = (LeaguesFeature.UserStatus)System.Enum.Parse(typeof(LeaguesFeature.UserStatus), statusToMatch);

      if (leagueUserStatus == newStatus)
      {
        // The listener stays after firing, so a later return to the same status fires again until
        // the state exits.
        Fsm.Event(eventToFire);
      }
    }

    private void RemoveLeaguesEventHandlers()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (leaguesFeature != null)
      {
        leaguesFeature.OnNewLeagueStatus.Remove(OnUserStatusChanged);
      }
    }
  }
}
