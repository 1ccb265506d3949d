// Stand-in for the game server: leagues user information at a table. When a player sits, everyone at the table gets
// %xt%leaguesUserInfo%room%[{"seatNumber":s,"leaguesTier":t,"isElite":e},…]% with one entry per seated player.
// The stand-in keeps each user's tier; a user it has not seen yet is placed in the lowest tier, and is elite only
// in the top tier.
using System.Collections.Generic;
using System.Globalization;

namespace GameServerStandIn
{
	public partial class TableRoom
	{
		private const int LeaguesTopTier = 4;

		private static readonly Dictionary<string, int> leaguesTiers = new Dictionary<string, int>();

		private void BroadcastLeaguesUserInfo()
		{
			List<string> players = new List<string>();
			for (int i = 0; i < this.seats.Length; i++)
			{
				Seat seat = this.seats[i];
				if (seat == null)
				{
					continue;
				}
				int tier;
				lock (leaguesTiers)
				{
					if (!leaguesTiers.TryGetValue(seat.zid, out tier))
					{
						leaguesTiers[seat.zid] = tier = 0;
					}
				}
				players.Add(string.Format(CultureInfo.InvariantCulture, "{{\"seatNumber\":{0},\"leaguesTier\":{1},\"isElite\":{2}}}", i, tier, tier == LeaguesTopTier ? "true" : "false"));
			}
			this.Broadcast("leaguesUserInfo", "[" + string.Join(",", players) + "]");
		}
	}
}
