// Stand-in for the game's web back end, part 3 (not the real server): friends and the presence link.
//  - ep.php "getZoomConnection" ("zid"): the presence server's "host" and "port" (--zoom host:port) and the user's
//    "hash" as "<hash>:<timestamp>", the hash being the one the presence stand-in checks (SHA-256 of
//    "zid:timestamp:key"). Without a presence server set the command fails (InvalidCommand).
//  - api/ "getFriendList": the logged-in user's friends (--friend zid:zid, both ways) under "friends", keyed by
//    uid, in the client's short keys (1 first name, 2 last name, 5 uid, 6 plays poker, e poker buddy, h zid, i snid,
//    j mobile). Friends are poker buddies until one of them ends it:
//  - api/ "removeBuddy" ("snid", "uid": the friend's uid, which is its zid here): ends the buddyship both ways.
//  - api/ "FriendPresence_FriendPresence": the friend-presence settings under "FP_Key" (FP_Show, FP_Join).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private const string PresenceHashKey = "wellezo-presence-stand-in";

		private static readonly string[] FriendsActions = { "getFriendList", "FriendPresence_FriendPresence", "removeBuddy" };

		/// <summary>The presence server the client is sent to: "host:port"; null when there is none.</summary>
		public string zoomServer;

		private readonly Dictionary<string, HashSet<string>> friendsByZid = new Dictionary<string, HashSet<string>>();

		/// <summary>The friends no longer buddies, as "zid>friend" both ways.</summary>
		private readonly HashSet<string> endedBuddies = new HashSet<string>();

		/// <summary>Makes two zids friends of each other: "zid:zid".</summary>
		public void AddFriends(string pair)
		{
			string[] zids = pair.Split(':');
			lock (friendsByZid)
			{
				for (int i = 0; i < 2; i++)
				{
					if (!friendsByZid.ContainsKey(zids[i])) friendsByZid[zids[i]] = new HashSet<string>();
					friendsByZid[zids[i]].Add(zids[1 - i]);
				}
			}
		}

		private bool FriendsEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (command != "getZoomConnection" || zoomServer == null) return false;
			string zid;
			if (!TryGetJsonString(parameters, "zid", out zid) || zid.Length == 0)
			{
				reply["error"] = MissingParams;
				return true;
			}
			string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
			reply["host"] = zoomServer.Substring(0, zoomServer.LastIndexOf(':'));
			reply["port"] = int.Parse(zoomServer.Substring(zoomServer.LastIndexOf(':') + 1), CultureInfo.InvariantCulture);
			using (SHA256 sha = SHA256.Create())
			{
				byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(zid + ":" + timestamp + ":" + PresenceHashKey));
				reply["hash"] = string.Concat(hash.Select(b => b.ToString("x2", CultureInfo.InvariantCulture))) + ":" + timestamp;
			}
			return true;
		}

		private void FriendsAjax(string action, JsonElement ajax, Dictionary<string, object> reply)
		{
			string zid = ZidOf(ajax);
			switch (action)
			{
				case "removeBuddy":
					string buddy = ajax.TryGetProperty("uid", out JsonElement uid) ? uid.ToString() : null;
					lock (friendsByZid)
					{
						endedBuddies.Add(zid + ">" + buddy);
						endedBuddies.Add(buddy + ">" + zid);
					}
					break;
				case "getFriendList":
					Dictionary<string, object> friends = new Dictionary<string, object>();
					HashSet<string> zids;
					HashSet<string> ended;
					lock (friendsByZid)
					{
						zids = zid != null && friendsByZid.ContainsKey(zid) ? new HashSet<string>(friendsByZid[zid]) : new HashSet<string>();
						ended = new HashSet<string>(endedBuddies);
					}
					foreach (string friend in zids)
					{
						Dictionary<string, object> data = new Dictionary<string, object>();
						data["1"] = "Player";
						data["2"] = friend;
						data["5"] = long.Parse(friend, CultureInfo.InvariantCulture);
						data["6"] = 1;
						data["e"] = ended.Contains(zid + ">" + friend) ? "0" : "1";
						data["h"] = friend;
						data["i"] = GuestSnid;
						data["j"] = 1;
						friends[friend] = data;
					}
					reply["friends"] = friends;
					break;
				default:
					reply["FP_Key"] = new Dictionary<string, object> { { "FP_Show", 1 }, { "FP_Join", 1 } };
					break;
			}
		}

		/// <summary>The zid of the account whose access token the request carries; null when none is known.</summary>
		private string ZidOf(JsonElement ajax)
		{
			JsonElement token;
			if (!ajax.TryGetProperty("access_token", out token) || token.ValueKind != JsonValueKind.String) return null;
			lock (accountsLock)
			{
				Account account;
				if (!guestsByToken.TryGetValue(token.GetString(), out account))
				{
					account = secureGuestsByEmail.Values.FirstOrDefault(a => a.accessToken == token.GetString());
				}
				return account == null ? null : account.zid.ToString(CultureInfo.InvariantCulture);
			}
		}
	}
}
