/*
 * Behaviour whose inspector fields say when objectToEnable shows: by default, for high, medium or
 * low rank, or only on rank changes. A further field says whether it is disabled again after
 * durationOfEnableInSeconds. It has leagues feature and bucket leaderboard handlers and two
 * UpdateEnabled overloads.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesRankEnabling : Behavior
  {
    public bool enabledByDefault;
    public bool enableOnHighRank;
    public bool enableOnMediumRank;
    public bool enableOnLowRank;
    public bool disableAfterDelay;
    public int durationOfEnableInSeconds;
    public GameObject objectToEnable;
    public bool onlyOnRankChange;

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

    private void UpdateEnabled()
    {
    }

    private void UpdateEnabled(bool enable)
    {
    }

    private void DisableObject()
    {
    }
  }
}
