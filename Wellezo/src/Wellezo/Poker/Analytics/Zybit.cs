namespace Wellezo.Poker.Analytics
{
	/// <summary>
	/// The names the table's banners track their events under, each the lower-case form of its own name.
	/// </summary>
	public static partial class Zybit
	{
		public static class PopupTournamentRewards
		{
			public const long ReceivedChipCount = 1;
			public const string Genus = "popup_tournament_rewards";
		}

		public static class TimeoutDisplayBanner
		{
			public const string BannerDisplayedCountICode = "banner_displayed";
			public const string BannerRemovedCountICode = "banner_removed";
		}
	}
}
