namespace Wellezo.Dravalin.Service.Dlc
{
	/// <summary>
	/// How a Sit-n-Go table shows its prizes (the lever feature.UnifiedClient.SitNGoPrizeDistribution).
	/// </summary>
	public enum SitNGoPrizeDistributions
	{
		NONE,
		STATIC,
		DYNAMIC
	}

	/// <summary>
	/// The table prizes' display content: the prize mode the Sit-n-Go feature sets before it finds a table.
	/// </summary>
	public static class TablePrizeDlc
	{
		public static SitNGoPrizeDistributions tablePrizeMode { get; private set; }

		public static void SetTablePrizeMode(SitNGoPrizeDistributions mode)
		{
			tablePrizeMode = mode;
		}
	}
}
