/*
 * Behaviour for the leagues FTUE exposing TrackFtueStat, which takes a stat class name and genus.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues.Ftue
{
  public class FtueStatsTracker : Behavior
  {
    private const string LeaguesHasStartedFtue = "leaguesftue.hasstarted";

    public void TrackFtueStat(string className, string genus)
    {
    }
  }
}
