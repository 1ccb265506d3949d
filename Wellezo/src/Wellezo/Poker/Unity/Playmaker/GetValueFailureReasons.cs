/*
 * Fixed messages for why a value could not be read: a missing table feature, model, configuration
 * or leagues feature.
 */
namespace Wellezo.Poker.Unity.Playmaker
{
	public static class GetValueFailureReasons
	{
		public const string NoTableFeature = "Table feature is null";

		public const string NoTableModel = "Table model is null";

		public const string NoTableConfiguration = "Table Configuration is null";

		public const string NoLeaguesFeature = "Leagues feature is null";
	}
}
