using UnityEngine;

using Wellezo.Casino.Unity;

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
    }

    private void OnDestroy()
    {
    }

    public void BackButtonPressed()
    {
    }

    public void CloseButtonPressed()
    {
    }

    private void SweepstakesRulesTextUpdated(string text)
    {
    }

    private void TrackRulesStat(string className, string genus)
    {
    }
  }
}
