// Stand-in for the game's web back end, the shootout standing (not the real server):
//  - api/ "getShootoutUserState": the session user's standing ({"data": {"rank","score","round","playing_now",
//    "tries_left","tournament_size","global_rank"}}). The shootout is played on the game server, whose results
//    don't reach this stand-in: each user stands unranked with no score, in round 0, with shootoutTries tries, among
//    all the users it has logged in. Asks without a session are refused.
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public int shootoutTries = 3;

		private bool ShootoutAjax(string action, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (action != "getShootoutUserState") return false;
			if (SessionZid(parameters) == null) return false;
			int users;
			lock (accountsLock) users = guestsByToken.Count + secureGuestsByEmail.Count;
			reply["data"] = new Dictionary<string, object> {
				{ "rank", 0 }, { "score", 0 }, { "round", 0 }, { "playing_now", false }, { "tries_left", shootoutTries },
				{ "tournament_size", users }, { "global_rank", 0 } };
			return true;
		}
	}
}
