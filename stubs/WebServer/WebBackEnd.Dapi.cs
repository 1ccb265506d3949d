// Stand-in for the game's web back end, the DAPI part (not the real server): "dapi/" takes a form naming a service
// and a method, in the player's web session (the "zid" cookie that the login set).
//  - session.startThreeSignIn: the zid sent must be the session's: its DAPI session is established (answers its zid);
//    any other zid is refused (HTTP 403).
//  - auth.signIn: answers the zid and snid of an established DAPI session, else an error; a Facebook sign-in (snid 1)
//    of a session whose zid logged in with Facebook establishes its DAPI session (printed).
//  - caduceus (friends): addFriend, removeFriend, areFriends and getList (type 0) over the session user's friend zids.
//  - zidm.identity_list: for each zid asked that has an established DAPI session, its zid.
//  - time.sync: "time:<unix seconds>".
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		/// <summary>The zids whose DAPI session is established.</summary>
		public readonly HashSet<string> dapiSessions = new HashSet<string>();
		private readonly Dictionary<string, HashSet<string>> dapiFriends = new Dictionary<string, HashSet<string>>();

		private bool DapiPath(HttpListenerContext context, string path, Dictionary<string, string> parameters)
		{
			if (!path.EndsWith("/dapi/")) return false;
			ReadSession(context.Request, parameters);
			string zid = SessionZid(parameters);
			string call = Param(parameters, "service") + "." + Param(parameters, "method");
			Console.WriteLine("dapi: " + call + " (session " + (zid ?? "none") + ")");
			Dictionary<string, object> data = new Dictionary<string, object>();
			lock (dapiSessions)
			{
				bool established = zid != null && dapiSessions.Contains(zid);
				HashSet<string> friends = null;
				if (established && !dapiFriends.TryGetValue(zid, out friends)) dapiFriends[zid] = friends = new HashSet<string>();
				string[] zids = Param(parameters, "zids").Split(',', StringSplitOptions.RemoveEmptyEntries);
				switch (call)
				{
					case "session.startThreeSignIn":
						if (zid == null || zid != Param(parameters, "zid")) { Reply(context, 403, "text/plain", "no web session for zid " + Param(parameters, "zid")); return true; }
						dapiSessions.Add(zid);
						data["zid"] = zid;
						break;
					case "auth.signIn" when Param(parameters, "snid") == FacebookSnid && FacebookAccount(zid):
						dapiSessions.Add(zid);
						Console.WriteLine("dapi: Facebook sign-in of zid " + zid + ": its DAPI session is established");
						data["zid"] = zid;
						data["snid"] = FacebookSnid;
						break;
					case "time.sync": Reply(context, 200, "text/plain", "time:" + DateTimeOffset.UtcNow.ToUnixTimeSeconds()); return true;
					case "zidm.identity_list":
						foreach (string z in zids) if (dapiSessions.Contains(z)) data[z] = new Dictionary<string, object> { { "zid", z } };
						break;
					default:
						if (!established) { DapiError(context, "no DAPI session"); return true; }
						switch (call)
						{
							case "auth.signIn": data["zid"] = zid; data["snid"] = Param(parameters, "snid"); break;
							case "caduceus.addFriend": friends.UnionWith(zids); break;
							case "caduceus.removeFriend": friends.ExceptWith(zids); break;
							case "caduceus.areFriends": data["zids"] = Array.FindAll(zids, friends.Contains); break;
							case "caduceus.getList": data["zids"] = Param(parameters, "type") == "0" ? new List<string>(friends).ToArray() : new string[0]; break;
							default: DapiError(context, "unknown call " + call); return true;
						}
						break;
				}
			}
			Reply(context, 200, "application/json", JsonSerializer.Serialize(new Dictionary<string, object> { { "data", data } }));
			return true;
		}

		private static string Param(Dictionary<string, string> parameters, string name)
		{
			string value;
			return parameters.TryGetValue(name, out value) ? value : string.Empty;
		}

		private static void DapiError(HttpListenerContext context, string message)
		{
			Reply(context, 200, "application/json", JsonSerializer.Serialize(new Dictionary<string, object> { { "error", message } }));
		}
	}
}
