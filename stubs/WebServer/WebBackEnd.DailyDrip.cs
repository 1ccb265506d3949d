// Stand-in for the game's web back end, the daily drip (not the real server). The user is the session's
// (WebBackEnd.Session.cs); a request without one is refused (MissingParams).
//  - ep.php "claimDailyDrip" {"purchased"}: once a (UTC) day each user is awarded dailyDripChips, added to its
//    balance: {"err":0,"awarded":true,"eligible":false,"total_chips" (the new balance),"variant":"free_1k_chips"};
//    a second claim on the same day is refused (InvalidCommand).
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
			reply["err"] = 0;
			reply["awarded"] = true;
			reply["eligible"] = false;
			reply["total_chips"] = AddChips(zid, dailyDripChips);
			reply["variant"] = "free_1k_chips";
			return true;
		}
	}
}
