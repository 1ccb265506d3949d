// Stand-in for the game's web back end, the profile part (not the real server). The user is the session's
// (WebBackEnd.Session.cs); a request without one is refused (MissingParams).
//  - ep.php "guestSetting" {"name","avatar"}: keeps the guest's new name and avatar id; an empty name is refused
//    (MissingParams); answers the name and avatar kept.
//  - api/ "getUserProfile" {"zid"}: that user's profile under "userProfile": its zid, name (the one its settings
//    chose, else "Guest <zid>"), picture (its avatar's), level (the one the game-server stand-in keeps, WebBackEnd.Friends.cs), its poker buddies' count (WebBackEnd.Friends.cs), its chips, its likes (WebBackEnd.Likes.cs) and its stats (none kept).
//  - api/ "getAvatarList": the AvatarCount avatars under "allavatars", the user's own (all of them, the one its
//    settings chose "selected") under "myavatars"; images are placeholders under the server's /images/avatars/.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private class Profile
		{
			public string name;
			public int avatar;
		}

		public const int AvatarCount = 8;

		private readonly Dictionary<string, Profile> profiles = new Dictionary<string, Profile>();

		/// <summary>The name and avatar id the back end keeps for a zid; null name and 0 when none was set.</summary>
		public KeyValuePair<string, int> NameAndAvatar(string zid)
		{
			lock (profiles) return profiles.ContainsKey(zid) ? new KeyValuePair<string, int>(profiles[zid].name, profiles[zid].avatar) : default(KeyValuePair<string, int>);
		}

		private bool ProfileEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (command != "guestSetting") return false;
			string zid = SessionZid(parameters), name, avatar;
			bool hasName = TryGetJsonString(parameters, "name", out name);
			int avatarId;
			if (zid == null || (hasName && name.Trim().Length == 0))
			{
				reply["error"] = MissingParams;
				return true;
			}
			lock (profiles)
			{
				Profile profile;
				if (!profiles.TryGetValue(zid, out profile)) profiles[zid] = profile = new Profile();
				if (hasName) profile.name = name.Trim();
				if (TryGetJsonString(parameters, "avatar", out avatar) && int.TryParse(avatar, out avatarId)) profile.avatar = avatarId;
				reply["name"] = profile.name;
				reply["avatar"] = profile.avatar;
			}
			return true;
		}

		private bool ProfileAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			JsonElement zid;
			if (action == "getUserProfile" && ajax.TryGetProperty("zid", out zid))
			{
				KeyValuePair<string, int> profile = NameAndAvatar(zid.ToString());
				reply["userProfile"] = new Dictionary<string, object> { { "zid", zid.ToString() }, { "name", profile.Key ?? "Guest " + zid }, { "xpLevel", LevelOf(zid.ToString()) }, { "buddies", BuddiesOf(zid.ToString()).Count(friend => friend.Value) },
					{ "profile_pic", profile.Value > 0 ? baseUrl + "/images/avatars/" + profile.Value + "_big.png" : string.Empty }, { "chips", Balance(zid.ToString()) }, { "status", LikeStatus(zid.ToString()) },
					{ "stats", new Dictionary<string, object> { { "hands_played", 0 }, { "hands_won", 0 }, { "biggest_pot", 0 } } } };
				return true;
			}
			if (action != "getAvatarList") return false;
			int selected = NameAndAvatar(SessionZid(parameters) ?? string.Empty).Value;
			List<object> all = new List<object>(), mine = new List<object>();
			for (int id = 1; id <= AvatarCount; id++)
			{
				string image = baseUrl + "/images/avatars/" + id;
				Dictionary<string, object> avatar = new Dictionary<string, object> { { "avatarid", id.ToString() }, { "name", "avatar " + id }, { "displayorder", id },
					{ "img_huge", image + "_huge.png" }, { "img_big", image + "_big.png" }, { "img_small", image + "_small.png" } };
				all.Add(avatar);
				mine.Add(new Dictionary<string, object>(avatar) { { "selected", id == selected } });
			}
			reply["allavatars"] = all;
			reply["myavatars"] = mine;
			return true;
		}
	}
}
