using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.Leagues
{
	/// <summary>
	/// Request that makes a call to the server to turn off the season FTUE (tutorial).
	/// </summary>
	public class NotifyLeaguesFtueSeenRequest : AjaxRequest
	{
		private const ushort ActionMobileNewSeasonFtue = 9;

		public NotifyLeaguesFtueSeenRequest(string zid)
			: base("leaguesFtueSeen")
		{
			this.AddParameter("zid", zid);
			this.AddParameter("ftue", ActionMobileNewSeasonFtue);
		}
	}
}
