/*
 * A BaseLeaguesView that overrides Initialize and exposes a calculating-flow tracking hook.
 */
namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesCalculatingView : BaseLeaguesView
  {
    public void Start()
    {
    }

    public override void Initialize()
    {
    }

    public void TrackLeaguesCalculatingFlow()
    {
    }
  }
}
