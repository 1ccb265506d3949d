// Stand-in for the game's web back end, bans (not the real server): a login of a banned zid (--ban
// "zid:status[:points]") is refused with BannedUser (-997) and the ban: "status_id" (-1 warned, 0 banned, 1 suspended,
// 2 under investigation, 3 suspension stands), "points", and the terms and support pages ("tos_url", "support_url"),
// which this stand-in doesn't have (empty).
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public const int BannedUser = -997;

		/// <summary> zid → {status, points} </summary>
		public readonly Dictionary<string, int[]> bans = new Dictionary<string, int[]>();

		public void AddBan(string value)
		{
			string[] parts = value.Split(':');
			lock (bans) bans[parts[0]] = new[] { int.Parse(parts[1]), parts.Length > 2 ? int.Parse(parts[2]) : 0 };
		}

		/// <summary> A login the auth commands handled that names a banned zid answers the ban instead. </summary>
		private bool BanCheck(bool handled, Dictionary<string, object> reply)
		{
			object zid;
			int[] ban;
			if (!handled || !reply.TryGetValue("zid", out zid)) return handled;
			lock (bans) if (!bans.TryGetValue(zid.ToString(), out ban)) return handled;
			reply.Clear();
			reply["error"] = BannedUser;
			reply["status_id"] = ban[0];
			reply["points"] = ban[1];
			reply["tos_url"] = string.Empty;
			reply["support_url"] = string.Empty;
			return handled;
		}
	}
}
