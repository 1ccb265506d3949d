namespace Wellezo.Framework.Lib.Tracking
{
	/// <summary>
	/// The names the leagues screens count their stats under (StatsManager.LogCount): the counter, its kingdom,
	/// phylum, class, family and genus, and the delimiter that joins a counter's parts.
	/// </summary>
	public static class StatsConfigUnity
	{
		public const string NimbleDelimiter = ".";

		public const string ClickFamily = "click";

		public const string NimbleLeagues = "leagues";

		public const string LeaguesBoard = "leagues_board";

		public const string LeaguesRewardsAndScoringInformation = "leagues_rewards_and_scoring_information";

		public const string NavigateKingdom = "navigate";

		public const string HudButtonTapPhylum = "hud_button_tap";

		public const string EosBackNimbleCounterName = "leagues.eos.back";

		public const string EosBackPhylum = "eos_back";

		public const string EosFtuePhylum = "eos_ftue";

		public const string EosFtuePageOne = "page_one";

		public const string LeaguesLeaderboardKingdom = "leaderboard";

		public const string LeaguesRankingClass = "ranking";

		public const string LeaguesLeaderboardGenus = "leaderboard";

		public const string LeaguesFriendsLeaderboardGenus = "friends_leaderboard";

		public const string NewIntervalKingdom = "new_interval";

		public const string NewIntervalClass = "new_interval";

		public const string RewardsInformationKingdom = "rewards_information";

		public const string RewardsInformationClass = "rewards_information";

		public const string RewardsRewardsInformationSweepsGenus = "sweeps";

		public const string RewardsRewardsInformationTierGenus = "tier";

		public const string SweepstakesKingdom = "sweepstakes";

		public const string OptInSweepstakesPhylum = "opt_in";

		public const string OptOutSweepstakesPhylum = "opt_out";

		public const string SweepstakesRequestEmail = "email";

		public const string SweepstakesRequestSocial = "social";

		public const string SettingsLeaguesOptOut = "settings_leagues_opt_out";
	}
}
