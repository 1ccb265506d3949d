/*
 * Shows the sweepstakes rules for the current season, or the previous one with
 * isForPreviousSeason. Start shows a spinner and requests the leagues feature. Once the feature
 * loads with a season, the view asks it for that season's rules text; when the text arrives, the
 * view replaces the list contents and hides the spinner. OnDestroy withdraws both the
 * initialization handler and the rules request.
 */
using UnityEngine;

using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesSweepstakesRulesView : Behavior
  {
    public UITextList rulesText;
    public GameObject loadingSpinnerRoot;
    public bool isForPreviousSeason;

    private int requestedSeasonId;

    private void Start()
    {
      // Without a feature or season no request is made and the spinner stays visible.
      loadingSpinnerRoot.SetActive(true);

      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature && null != leaguesFeature.season)
      {
        // Season 12 with isForPreviousSeason gives 11. OnDestroy cancels with this same id, so it
        // must stay the one requested.
        requestedSeasonId = isForPreviousSeason ? leaguesFeature.season.seasonId - 1 : leaguesFeature.season.seasonId;

        leaguesFeature.RequestSweepstakesRulesText(requestedSeasonId, SweepstakesRulesTextUpdated);
      }
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (null != leaguesFeature)
      {
        leaguesFeature.RemoveSweepstakesRulesRequest(requestedSeasonId, SweepstakesRulesTextUpdated);
      }
    }

    public void BackButtonPressed()
    {
    }

    public void CloseButtonPressed()
    {
    }

    private void SweepstakesRulesTextUpdated(string text)
    {
      // Cleared first so a repeated delivery replaces the text instead of appending to it.
      rulesText.Clear();
      rulesText.Add(text);

      loadingSpinnerRoot.SetActive(false);
    }

    private void TrackRulesStat(string className, string genus)
    {
    }
  }
}
