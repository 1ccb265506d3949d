// Stand-in for the game's web back end, the session part (not the real server): ep.php requests carry no user of
// their own, so, as a web session would, a login answer sets the cookie "zid" on the client's HTTP connection and
// later requests name their user by it. Each user's chip balance is kept here; it starts at startingChips.
using System;
using System.Collections.Generic;
using System.Net;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public const string SessionCookie = "zid";
		/// <summary>The key under which the request's parameters hold the session's zid (not a client key).</summary>
		private const string SessionZidKey = "@session.zid";
		/// <summary>The balance a user starts with; the game server's stand-in starts its slots room from the same.</summary>
		public long startingChips = 5000;

		private readonly Dictionary<string, long> balances = new Dictionary<string, long>();

		/// <summary>The chip balance the back end keeps for a zid.</summary>
		public long Balance(string zid)
		{
			lock (balances)
			{
				long chips;
				return balances.TryGetValue(zid, out chips) ? chips : startingChips;
			}
		}

		private long AddChips(string zid, long chips)
		{
			lock (balances) return balances[zid] = Balance(zid) + chips;
		}

		/// <summary>Puts the zid of the request's session among its parameters.</summary>
		private static void ReadSession(HttpListenerRequest request, Dictionary<string, string> parameters)
		{
			Cookie cookie = request.Cookies[SessionCookie];
			if (cookie != null) parameters[SessionZidKey] = cookie.Value;
		}

		/// <summary>A login answer starts a new session for its zid.</summary>
		private static void StartSession(HttpListenerResponse response, Dictionary<string, object> reply)
		{
			if (reply.ContainsKey("dapiSession")) response.SetCookie(new Cookie(SessionCookie, Convert.ToString(reply["zid"]), "/"));
		}

		private static string SessionZid(Dictionary<string, string> parameters)
		{
			string zid;
			return parameters.TryGetValue(SessionZidKey, out zid) ? zid : null;
		}
	}
}
