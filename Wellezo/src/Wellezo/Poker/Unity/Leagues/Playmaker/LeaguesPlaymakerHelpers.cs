namespace Wellezo.Poker.Unity.Leagues.Playmaker
{
  /// <summary>
  /// The names the leagues views and their FSMs share: the leagues popup's prefab and the events the views fire.
  /// </summary>
  public static class LeaguesPlaymakerHelpers
  {
    public const string LeaguesPopupName = LeaguesButton.LeagueboardPrefabName;

    public const string LeaguesCloseNewIntervalFinishedEvent = "LeaguesCloseNewIntervalFinished";
  }
}
