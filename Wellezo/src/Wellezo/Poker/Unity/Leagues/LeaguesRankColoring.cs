/*
 * Behaviour whose inspector fields configure coloring a UI widget and a particle system by leagues
 * rank. They cover reverting to the default color, smooth transitions over a length in
 * milliseconds, reacting only to rank changes, and coloring duration in milliseconds. It has
 * leagues feature and leaderboard handlers and two UpdateColor overloads.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesRankColoring : Behavior
  {
    public UIWidget widgetToColor;
    public ParticleSystem particleSystemToColor;
    public bool changeBackToDefaultColor;
    public bool smoothTransition;
    public bool onlyOnRankChange;
    public int lengthOfTransitionInMilliseconds;
    public int durationOfRankColoringInMilliseconds;

    private bool currentlyTransitioning;
    private float elapsedTransitionTime;

    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
    }

    private void BucketLeaderboardChanged()
    {
    }

    private void UpdateColor(bool withFade)
    {
    }

    private void UpdateColor(bool withFade, Color colorToUse)
    {
    }

    private void Update()
    {
    }

    private void ResetColor()
    {
    }
  }
}
