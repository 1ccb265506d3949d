// Stand-in for the game's web back end, the daily drip (not the real server). The user is the session's
// (WebBackEnd.Session.cs); a request without one is refused (MissingParams).
//  - ep.php "claimDailyDrip" {"purchased"}: once a (UTC) day each user is awarded dailyDripChips, added to its
//    balance: {"err":0,"awarded":true,"eligible":false,"total_chips" (the new balance),"variant":"free_1k_chips"};
//    a second claim on the same day is refused (InvalidCommand).
//  - a login answer carries the user's drip state under "DailyDrip": eligible unless claimed today, awarded when
//    claimed, the variant, the XP multipliers (percent) before and after the claim and the balance.
using System;
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public long dailyDripChips = 1000;

		private readonly Dictionary<string, DateTime> dailyDripClaimed = new Dictionary<string, DateTime>();

		private bool DailyDripEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (command != "claimDailyDrip") return false;
			string zid = SessionZid(parameters);
			DateTime claimed;
			lock (dailyDripClaimed)
			{
				if (zid == null || (dailyDripClaimed.TryGetValue(zid, out claimed) && claimed == DateTime.UtcNow.Date))
				{
					reply["error"] = zid == null ? MissingParams : InvalidCommand;
					return true;
				}
				dailyDripClaimed[zid] = DateTime.UtcNow.Date;
			}
			AddChips(zid, dailyDripChips);
			foreach (KeyValuePair<string, object> entry in DailyDripState(zid)) reply[entry.Key] = entry.Value;
			return true;
		}

		private Dictionary<string, object> DailyDripState(string zid)
		{
			DateTime claimed;
			bool awarded;
			lock (dailyDripClaimed) awarded = dailyDripClaimed.TryGetValue(zid, out claimed) && claimed == DateTime.UtcNow.Date;
			return new Dictionary<string, object> { { "err", 0 }, { "awarded", awarded }, { "eligible", !awarded }, { "total_chips", Balance(zid) },
				{ "variant", "free_1k_chips" }, { "preMult", 100 }, { "postMult", 125 } };
		}
	}
}
