using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.Leagues
{
	/// <summary>
	/// The leagues configuration: the season, its tiers and rewards, the rate limits and the local-notification config.
	/// </summary>
	public class GetLeaguesConfigurationRequest : AjaxRequest
	{
		public GetLeaguesConfigurationRequest()
			: base("getLeaguesConfig")
		{
		}
	}

	/// <summary>
	/// The user's leagues status and the leaderboard of the bucket it plays in.
	/// </summary>
	public class GetBucketRequest : AjaxRequest
	{
		public GetBucketRequest()
			: base("getLeaguesBucket")
		{
		}
	}

	/// <summary>
	/// The leagues leaderboard of the user and its friends.
	/// </summary>
	public class GetFriendsLeaderboardRequest : AjaxRequest
	{
		public GetFriendsLeaderboardRequest()
			: base("getLeaguesFriendsLeaderboard")
		{
		}
	}

	/// <summary>
	/// The official sweepstakes rules text of a season, by season id.
	/// </summary>
	public class GetSweepstakesRulesRequest : AjaxRequest
	{
		public GetSweepstakesRulesRequest(string zid, int seasonId)
			: base("getSweepstakesRules")
		{
			this.AddParameter("zid", zid);
			this.AddParameter("season", seasonId);
		}
	}
}
