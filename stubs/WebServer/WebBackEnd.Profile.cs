// Stand-in for the game's web back end, the profile part (not the real server). The user is the session's
// (WebBackEnd.Session.cs); a request without one is refused (MissingParams).
//  - ep.php "guestSetting" {"name","avatar"}: keeps the guest's new name and avatar id; an empty name is refused
//    (MissingParams); answers the name and avatar kept.
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private class Profile
		{
			public string name;
			public int avatar;
		}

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
	}
}
