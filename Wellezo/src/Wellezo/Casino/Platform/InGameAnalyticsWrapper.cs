using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// Counts the table's social moments in ZTrack.
	/// </summary>
	public static class InGameAnalyticsWrapper
	{
		private const string Counter = "flow";
		private const string Kingdom = "table_full";

		/// <summary>
		/// The player was asked to invite friends to the table, whether the table was full.
		/// </summary>
		public static void ReportTableFull(bool isTableFull)
		{
			ZTrackPhpWrapper.Instance.TrackEvent(Counter, Kingdom, isTableFull ? "full" : "open");
		}
	}
}
