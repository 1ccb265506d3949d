// Stand-in for the game's web back end, the Zade ads' settings (not the real server):
//  - Ajax "zadeAdManager": the client tells its device model and memory (printed as "zade: device MODEL, memory N");
//    the answer's "zadeLevers" names the ad slots the client is to ask the ad service for: the --lever options whose
//    names end in "AdSlot" (e.g. lobbyBannerAdSlot=image-320x241), none by default.
using System.Collections.Generic;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private bool ZadeAjax(string action, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (action != "zadeAdManager") return false;
			System.Console.WriteLine("zade: device " + AjaxString(ajax, "deviceModel") + ", memory " + AjaxString(ajax, "deviceMemory"));
			Dictionary<string, object> slots = new Dictionary<string, object>();
			foreach (KeyValuePair<string, string> lever in levers)
			{
				if (lever.Key.EndsWith("AdSlot")) slots[lever.Key] = lever.Value;
			}
			reply["zadeLevers"] = slots;
			return true;
		}
	}
}
