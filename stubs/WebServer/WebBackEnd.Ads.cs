// Stand-in for the game's web back end, the ads (not the real server):
//  - Ajax "getAdNetwork": the rewarded-video network the client is to use, {"t": the network's name, "d": its
//    configuration {"zoneId"}}.
//  - Ajax "videoWatched" {"name","amount"}: the reward of a watched video; the session's user gets the amount in chips
//    while it has views left (adViews each), printed as "ad reward: ZID +AMOUNT (name)"; the answer holds
//    "remainingViews" and the new balance "chips" (no views left, no session: nothing granted, "error").
using System.Collections.Generic;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public string adNetworkZoneId = "rewardedVideo";
		public int adViews = 5;

		private readonly Dictionary<string, int> adViewsWatched = new Dictionary<string, int>();

		private bool AdsAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (action == "videoWatched")
			{
				string zid = SessionZid(parameters);
				JsonElement amount;
				int watched = 0;
				lock (adViewsWatched)
				{
					if (zid != null) adViewsWatched.TryGetValue(zid, out watched);
					if (zid == null || watched >= adViews || !ajax.TryGetProperty("amount", out amount) || !amount.TryGetInt32(out int chips))
					{
						reply["error"] = zid == null ? MissingParams : InvalidCommand;
						reply["remainingViews"] = adViews - watched;
						return true;
					}
					adViewsWatched[zid] = ++watched;
					AddChips(zid, chips);
					System.Console.WriteLine("ad reward: " + zid + " +" + chips + " (" + AjaxString(ajax, "name") + ")");
				}
				reply["remainingViews"] = adViews - watched;
				reply["chips"] = Balance(zid);
				return true;
			}
			if (action != "getAdNetwork") return false;
			reply["t"] = "unityads";
			reply["d"] = new Dictionary<string, object> { { "zoneId", adNetworkZoneId } };
			return true;
		}
	}
}
