// Stand-in for the game's web back end, the likes of a profile (not the real server). The user is the session's
// (WebBackEnd.Session.cs); a request without one is refused (MissingParams).
//  - api/ "likeUser" {"uid","snid","act"}: the act "like" makes the session's user like the player of that uid
//    (uid is a zid here), "unlike" ends it; the profile of that player (getUserProfile) lists its likes under
//    "status" {"like": [{"from": the liker's zid}]}.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private readonly Dictionary<string, HashSet<string>> likes = new Dictionary<string, HashSet<string>>();

		/// <summary>The zids that like the player of this zid.</summary>
		public string[] Likes(string zid)
		{
			lock (likes) return likes.ContainsKey(zid) ? likes[zid].ToArray() : new string[0];
		}

		private Dictionary<string, object> LikeStatus(string zid)
		{
			return new Dictionary<string, object> { { "like", Likes(zid).Select(from => (object)new Dictionary<string, object> { { "from", from } }).ToList() } };
		}

		private bool LikesAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (action != "likeUser") return false;
			string from = SessionZid(parameters);
			JsonElement uid, act;
			if (from == null || !ajax.TryGetProperty("uid", out uid) || !ajax.TryGetProperty("act", out act))
			{
				reply["error"] = MissingParams;
				return true;
			}
			lock (likes)
			{
				if (!likes.ContainsKey(uid.ToString())) likes[uid.ToString()] = new HashSet<string>();
				if (act.ToString() == "unlike") likes[uid.ToString()].Remove(from);
				else likes[uid.ToString()].Add(from);
			}
			reply["status"] = LikeStatus(uid.ToString());
			return true;
		}
	}
}
