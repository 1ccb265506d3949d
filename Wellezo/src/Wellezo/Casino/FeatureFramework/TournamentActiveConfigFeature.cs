namespace Wellezo.Casino.FeatureFramework
{
	/// <summary>
	/// The tournaments' lever, under whose key the friends' button counts the active tournaments.
	/// </summary>
	public static class TournamentActiveConfigFeature
	{
		public const string FeatureLeverKey = "feature.UnifiedClient.TournamentActive";
	}
}
