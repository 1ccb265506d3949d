// Stand-in for the game's web back end (not the real server): friends and the presence link.
//  - ep.php "getZoomConnection" ("zid"): the presence server's "host" and "port" (--zoom host:port) and the user's
//    "hash" as "<hash>:<timestamp>", the hash being the one the presence stand-in checks (SHA-256 of
//    "zid:timestamp:key"). Without a presence server set the command fails (InvalidCommand).
//  - api/ "getFriendList": the logged-in user's friends (--friend zid:zid, both ways) and its buddies made on the
//    game-server stand-in (which it asks: buddiesOf, on the first --sfx server) under "friends", keyed by uid, in the
//    client's short keys (1 first name, 2 last name, 5 uid, 6 plays poker, e poker buddy, h zid, i snid, j mobile,
//    k can private chat: a poker buddy can). Friends are poker buddies until one of them ends it:
//  - api/ "removeBuddy" ("snid", "uid": the friend's uid, which is its zid here): ends the buddyship both ways, here
//    and on the game-server stand-in (endBuddies); a buddy who is no --friend friend leaves the friend list.
//  - api/ "FriendPresence_FriendPresence": the friend-presence settings under "FP_Key" (FP_Show, FP_Join).
// A user's level is the one the game-server stand-in keeps (levelOf), which the login answer and getUserProfile carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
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
					AskGameServer("endBuddies", zid, buddy);
					break;
				case "getFriendList":
					Dictionary<string, object> friends = new Dictionary<string, object>();
					foreach (KeyValuePair<string, bool> friend in BuddiesOf(zid))
					{
						Dictionary<string, object> data = new Dictionary<string, object>();
						data["1"] = "Player";
						data["2"] = friend.Key;
						data["5"] = long.Parse(friend.Key, CultureInfo.InvariantCulture);
						data["6"] = 1;
						data["e"] = friend.Value ? "1" : "0";
						data["h"] = friend.Key;
						data["i"] = GuestSnid;
						data["j"] = 1;
						data["k"] = friend.Value ? 1 : 0;
						friends[friend.Key] = data;
					}
					reply["friends"] = friends;
					break;
				default:
					reply["FP_Key"] = new Dictionary<string, object> { { "FP_Show", 1 }, { "FP_Join", 1 } };
					break;
			}
		}

		/// <summary>
		/// The user's friends (its --friend friends and its buddies on the game-server stand-in), each with whether it is a
		/// poker buddy; none for a null zid.
		/// </summary>
		private Dictionary<string, bool> BuddiesOf(string zid)
		{
			Dictionary<string, bool> friends = new Dictionary<string, bool>();
			if (zid == null) return friends;
			lock (friendsByZid)
			{
				if (friendsByZid.ContainsKey(zid))
				{
					foreach (string friend in friendsByZid[zid]) friends[friend] = !endedBuddies.Contains(zid + ">" + friend);
				}
			}
			string[] fields = AskGameServer("buddiesOf", zid, null);
			foreach (string buddy in fields.Length > 5 ? fields[5].Split(',', StringSplitOptions.RemoveEmptyEntries) : new string[0]) friends[buddy] = true;
			return friends;
		}

		/// <summary>The user's level as the game-server stand-in keeps it (levelOf); 0 when it can't be reached.</summary>
		private int LevelOf(string zid)
		{
			string[] fields = AskGameServer("levelOf", zid, null);
			return fields.Length > 5 ? int.Parse(fields[5], CultureInfo.InvariantCulture) : 0;
		}

		/// <summary>
		/// Sends a command about the zid to the game-server stand-in (the first --sfx server) as the client's JSON
		/// extension messages go, and answers the fields of its answer, "%xt%command%-1%…%"; none when it can't be reached.
		/// Each ask carries the Sit-n-Go prizes lever, which the game server pays by.
		/// </summary>
		private string[] AskGameServer(string command, string zid, string buddy, long chips = 0)
		{
			if (smartFoxServers.Count == 0) return new string[0];
			try
			{
				using (TcpClient tcp = new TcpClient((string)smartFoxServers[0]["sfx"], (int)smartFoxServers[0]["port"]))
				{
					Dictionary<string, object> operation = new Dictionary<string, object> { { "commandName", command }, { "zid", zid }, { "buddy", buddy ?? string.Empty }, { "chips", chips } };
					string prizes;
					if (levers.TryGetValue("feature.UnifiedClient.SitNGoPrizeDistribution", out prizes)) operation["prizes"] = prizes;
					byte[] message = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new Dictionary<string, object> { { "t", "xt" }, { "b", new Dictionary<string, object> { { "x", "buddies" }, { "r", -1 }, { "o", operation } } } }) + "\0");
					tcp.GetStream().Write(message, 0, message.Length);
					List<byte> answer = new List<byte>();
					int next;
					while ((next = tcp.GetStream().ReadByte()) > 0) answer.Add((byte)next);
					return Encoding.UTF8.GetString(answer.ToArray()).Split('%');
				}
			}
			catch (SocketException)
			{
				return new string[0];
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
