// Stand-in for the game's web back end, the user's memcache and the Google age check (not the real server).
//  - api/ "setMemcacheKey" {"key","value"} keeps the value under the session user's key; "getMemcacheKey" {"key"}
//    answers it ({"key","value"}, value null when never set).
//  - api/ "googleAgeVerify" {"age","minimumAge"}: records the age the user gave and answers whether it is verified
//    ("verified": at least the lever feature.UnifiedClient.GoogleMinimumAge, 18 when the lever is not set).
using System.Collections.Generic;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private readonly Dictionary<string, string> memcache = new Dictionary<string, string>();

		/// <summary>The ages the users gave, by zid.</summary>
		public readonly Dictionary<string, int> agesGiven = new Dictionary<string, int>();

		private bool AgeAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			string zid = SessionZid(parameters) ?? string.Empty;
			JsonElement key, value;
			switch (action)
			{
				case "setMemcacheKey":
				case "getMemcacheKey":
					ajax.TryGetProperty("key", out key);
					string stored;
					lock (memcache)
					{
						if (action == "setMemcacheKey" && ajax.TryGetProperty("value", out value)) memcache[zid + "/" + key] = value.ToString();
						memcache.TryGetValue(zid + "/" + key, out stored);
					}
					reply["key"] = key.ToString();
					reply["value"] = stored;
					return true;
				case "googleAgeVerify":
					int age, minimum;
					string lever;
					if (!ajax.TryGetProperty("age", out value) || !int.TryParse(value.ToString(), out age)) age = -1;
					if (!levers.TryGetValue("feature.UnifiedClient.GoogleMinimumAge", out lever) || !int.TryParse(lever, out minimum)) minimum = 18;
					lock (agesGiven) agesGiven[zid] = age;
					reply["verified"] = age >= minimum;
					return true;
				default:
					return false;
			}
		}
	}
}
