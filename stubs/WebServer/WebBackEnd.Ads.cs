// Stand-in for the game's web back end, the ads (not the real server):
//  - Ajax "getAdNetwork": the rewarded-video network the client is to use, {"t": the network's name, "d": its
//    configuration {"zoneId"}}.
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public string adNetworkZoneId = "rewardedVideo";

		private bool AdsAjax(string action, Dictionary<string, object> reply)
		{
			if (action != "getAdNetwork") return false;
			reply["t"] = "unityads";
			reply["d"] = new Dictionary<string, object> { { "zoneId", adNetworkZoneId } };
			return true;
		}
	}
}
