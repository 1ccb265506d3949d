// Stand-in for the game's web back end, the session part (not the real server): ep.php requests carry no user of
// their own, so, as a web session would, a login answer sets the cookie "zid" on the client's HTTP connection and
// later requests name their user by it. Each user's chip balance is the game-server stand-in's (the first --sfx
// server, which it asks: addChips, Chips.cs), which the slots and tables change too; only when no game server answers
// is it kept here, starting at startingChips.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public const string SessionCookie = "zid";
		/// <summary>The key under which the request's parameters hold the session's zid (not a client key).</summary>
		private const string SessionZidKey = "@session.zid";
		/// <summary>The balance a user starts with when no game server keeps it.</summary>
		public long startingChips = 5000;

		private readonly Dictionary<string, long> balances = new Dictionary<string, long>();

		/// <summary>The chip balance of a zid.</summary>
		public long Balance(string zid)
		{
			return AddChips(zid, 0);
		}

		private long AddChips(string zid, long chips)
		{
			string[] fields = AskGameServer("addChips", zid, null, chips);
			if (fields.Length > 5) return long.Parse(fields[5], CultureInfo.InvariantCulture);
			lock (balances)
			{
				long balance;
				return balances[zid] = (balances.TryGetValue(zid, out balance) ? balance : startingChips) + chips;
			}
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
