/*
 * Behaviour holding a PlayMakerFSM, with Unity lifecycle hooks and handlers shaped for the leagues
 * feature's initialization and bucket leaderboard changes.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesRankChangeFsmPlugin : Behavior
  {
    public PlayMakerFSM fsm;

    public void Start()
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
  }
}
