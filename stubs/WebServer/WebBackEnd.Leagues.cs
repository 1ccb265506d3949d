// Stand-in for the game's web back end, leagues (not the real server). It keeps one season: it began a week ago,
// runs leaguesIntervals week-long intervals, and has five tiers of three sub-tiers each; each user's leagues points
// (0 to start), whether it has opted out of the sweepstakes, and whether it has seen the new-season first-time flow.
// A user is named by the zid its request carries, else by its session, else by its session id. Each answer below is the
// response's "data" object.
//  - api/ "getLeaguesConfig": "s_d" the season (s id, c_i current interval, i_c interval count, s_c_s start,
//    s_b_i end, interval_start, interval_end, tr seconds left in the interval: unix seconds), "a_r_l" the rate limits
//    in seconds, "t" {"t":[{"t":[[sub-tier name, promotion cut-off, demotion cut-off, name, suffix, colour]…],
//    "pstc" the previous season's tiers {"t": the same sub-tiers}}]},
//    "s_i_r" each interval's rewards (Chips, XP, LeaguePoints), "mnsf" whether the first-time flow is still to show,
//    "sept" the end of season sweepstakes texts (h, s, ep, eh, ech, ecm, esb, sb, db), "l_n" the local notifications
//    (z its version; e on; end of interval "ei" 3 hours before, if 600 s away; mid-week "mw" Thursdays at 12; end of
//    season "es" a day after; come back "cb" in 4 days), and once leaguesPostseason
//    is set (the season is over; the program's --leagues-season-over) "sep" the season whose result is to show; "nif" whether a new interval began that the
//    user has not seen (after the first, until it has seen the first-time flow); "s_r" the season's end rewards (s_d
//    the season, c_r chips, s_r sweepstakes entries and prizes: s_g_p the grand prize, s_p the others, {name, image}).
//  - api/ "getLeaguesBucket": "isMe" {flag, error, lp, target_tier: the lowest sub-tier, user_season_progress: each
//    interval so far, from 0, {iid, t sub-tier, r rank, s score, lp}: the user played only the current one} (flag 1 placed in a tier,
//    -8 opted out, -4 in the postseason), "n" [the user's
//    rank], "bs" the bucket size, "bucket" the user and leaguesBucketPlayers others by rank: {isMe, f, r, lp, hp, hw,
//    user_season_progress}.
//  - api/ "getLeaguesFriendsLeaderboard": the user and its friends (--friend, as "getFriendList" answers them) by
//    their leagues points, in the same shape, keyed by rank.
//  - api/ "sweepstakesOptInOut" {"action":"in"|"out", "season", "email"}: records it, and the email the user enters
//    the season's sweepstakes by; "optedIn".
//  - api/ "leaguesFtueSeen" {"zid","ftue"}: records that the first-time flow was seen.
//  - api/ "getSweepstakesRules" {"zid","season"}: {season id: the season's rules text}.
//  - api/ "getSweepstakesInfo": the daily sweepstakes, beside "data": "SweepstakesInfo" {daily_end_time: seconds to
//    the next UTC midnight, prize_amount: sweepstakesPrize, is_active}.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public int leaguesSeasonId = 1;
		public int leaguesIntervals = 4;
		public int leaguesBucketPlayers = 4;
		public long sweepstakesPrize = 1000000;
		public bool leaguesPostseason;

		private const long LeaguesWeek = 7 * 24 * 3600;
		private static readonly string[] LeaguesTiers = { "Bronze", "Silver", "Gold", "Platinum", "Diamond" };
		private readonly long leaguesSeasonStart = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - LeaguesWeek;
		public readonly Dictionary<string, long> leaguesPoints = new Dictionary<string, long>();
		public readonly HashSet<string> leaguesOptedOut = new HashSet<string>();
		public readonly HashSet<string> leaguesFtueSeen = new HashSet<string>();
		public readonly Dictionary<string, string> sweepstakesEmails = new Dictionary<string, string>();

		private bool LeaguesAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (!action.StartsWith("getLeagues") && action != "sweepstakesOptInOut" && action != "leaguesFtueSeen" && action != "getSweepstakesRules" && action != "getSweepstakesInfo") return false;
			string zid = AjaxString(ajax, "zid") ?? SessionZid(parameters) ?? AjaxString(ajax, "sid") ?? string.Empty;
			Dictionary<string, object> data = new Dictionary<string, object>();
			if (action == "getSweepstakesInfo")
			{
				reply["SweepstakesInfo"] = new Dictionary<string, object> { { "daily_end_time", 86400 - DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 86400 },
					{ "prize_amount", sweepstakesPrize }, { "is_active", true } };
				return true;
			}
			reply["data"] = data;
			reply = data;
			lock (leaguesPoints)
			{
				long points;
				leaguesPoints.TryGetValue(zid, out points);
				switch (action)
				{
					case "getLeaguesConfig":
						long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
						long interval = Math.Min((now - leaguesSeasonStart) / LeaguesWeek + 1, leaguesIntervals);
						long intervalStart = leaguesSeasonStart + (interval - 1) * LeaguesWeek;
						reply["s_d"] = new Dictionary<string, object> { { "s", leaguesSeasonId }, { "c_i", interval }, { "i_c", leaguesIntervals },
							{ "s_c_s", leaguesSeasonStart }, { "s_b_i", leaguesSeasonStart + leaguesIntervals * LeaguesWeek },
							{ "interval_start", intervalStart }, { "interval_end", intervalStart + LeaguesWeek }, { "tr", intervalStart + LeaguesWeek - now } };
						reply["a_r_l"] = new Dictionary<string, object> { { "m_w_t", 5 }, { "x_w_t", 60 }, { "b_w_t", 10 }, { "h_w_t", 300 },
							{ "m_p_d", 5 }, { "h_w_d", 30 }, { "u_u_t", 180 }, { "u_c_t", 60 } };
						List<object> subTiers = new List<object>();
						for (int tier = 0; tier < LeaguesTiers.Length; tier++)
						{
							for (int sub = 3; sub >= 1; sub--)
							{
								subTiers.Add(new object[] { LeaguesTiers[tier] + " " + sub, 2, 2, LeaguesTiers[tier], sub.ToString(), "A05A78" });
							}
						}
						reply["t"] = new Dictionary<string, object> { { "t", new object[] { new Dictionary<string, object> { { "t", subTiers },
							{ "pstc", new Dictionary<string, object> { { "t", subTiers } } } } } } };
						Dictionary<string, object> intervalRewards = new Dictionary<string, object>();
						for (int i = 1; i <= leaguesIntervals; i++)
						{
							intervalRewards[i.ToString()] = new Dictionary<string, object> { { "Chips", 1000 * i }, { "XP", 10 * i }, { "LeaguePoints", 5 * i } };
						}
						reply["s_i_r"] = intervalRewards;
						reply["mnsf"] = !leaguesFtueSeen.Contains(zid);
						reply["sept"] = new Dictionary<string, object> { { "h", "Season " + leaguesSeasonId + " sweepstakes" }, { "s", "Your entries" },
							{ "ep", "One entry per league point" }, { "eh", "Enter by email" }, { "ech", "Thank you" }, { "ecm", "You are entered" },
							{ "esb", "Enter sweepstakes" }, { "sb", "Submit" }, { "db", "Done" } };
						reply["l_n"] = new Dictionary<string, object> { { "z", leaguesSeasonId.ToString() }, { "e", true },
							{ "ei", new Dictionary<string, object> { { "e", true }, { "hb", 3 }, { "t", 600 } } }, { "mw", new Dictionary<string, object> { { "e", true }, { "hd", 12 }, { "dw", 4 } } },
							{ "es", new Dictionary<string, object> { { "e", true }, { "da", 1 } } }, { "cb", new Dictionary<string, object> { { "e", true }, { "d", 4 } } } };
						if (leaguesPostseason) reply["sep"] = leaguesSeasonId;
						reply["nif"] = interval > 1 && !leaguesFtueSeen.Contains(zid);
						reply["s_r"] = new Dictionary<string, object> { { "s_d", reply["s_d"] }, { "c_r", new Dictionary<string, object> { { "v", 50000 } } },
							{ "s_r", new Dictionary<string, object> { { "v", 10 }, { "s_g_p", new Dictionary<string, object> { { "name", "Grand prize" }, { "image", "LeaguesGrandPrize" } } },
								{ "s_p", new object[] { new Dictionary<string, object> { { "name", "Prize" }, { "image", "LeaguesPrize" } } } } } } };
						return true;
					case "getLeaguesBucket":
						bool optedOut = leaguesOptedOut.Contains(zid);
						List<KeyValuePair<string, long>> bucket = new List<KeyValuePair<string, long>> { new KeyValuePair<string, long>(zid, points) };
						for (int i = 1; i <= leaguesBucketPlayers; i++) bucket.Add(new KeyValuePair<string, long>("standin" + i, 10L * i));
						bucket.Sort((a, b) => b.Value.CompareTo(a.Value));
						int rank = bucket.FindIndex(p => p.Key == zid) + 1;
						Dictionary<string, object> progress = new Dictionary<string, object>();
						long current = Math.Min((DateTimeOffset.UtcNow.ToUnixTimeSeconds() - leaguesSeasonStart) / LeaguesWeek, leaguesIntervals - 1);
						for (long i = 0; i <= current; i++)
						{
							progress[i.ToString()] = new Dictionary<string, object> { { "iid", i }, { "t", 0 }, { "r", i == current ? rank : bucket.Count }, { "s", i == current ? points : 0 }, { "lp", i == current ? points : 0 } };
						}
						reply["isMe"] = new Dictionary<string, object> { { "flag", leaguesPostseason ? -4 : optedOut ? -8 : 1 }, { "error", 0 }, { "lp", points }, { "target_tier", 0 }, { "user_season_progress", progress } };
						reply["n"] = new object[] { rank };
						reply["bs"] = bucket.Count;
						reply["bucket"] = LeaguesLeaderboard(bucket, zid);
						return true;
					case "getLeaguesFriendsLeaderboard":
						List<KeyValuePair<string, long>> friends = new List<KeyValuePair<string, long>> { new KeyValuePair<string, long>(zid, points) };
						lock (friendsByZid)
						{
							if (friendsByZid.ContainsKey(zid)) friends.AddRange(friendsByZid[zid].Select(f => new KeyValuePair<string, long>(f, leaguesPoints.TryGetValue(f, out long lp) ? lp : 0)));
						}
						friends.Sort((a, b) => b.Value.CompareTo(a.Value));
						foreach (KeyValuePair<string, object> entry in LeaguesLeaderboard(friends, zid)) reply[entry.Key] = entry.Value;
						return true;
					case "sweepstakesOptInOut":
						bool optIn = AjaxString(ajax, "action") == "in";
						if (optIn) leaguesOptedOut.Remove(zid); else leaguesOptedOut.Add(zid);
						string email = AjaxString(ajax, "email");
						if (!optIn) sweepstakesEmails.Remove(zid); else if (email != null) sweepstakesEmails[zid] = email;
						reply["optedIn"] = optIn;
						return true;
					case "leaguesFtueSeen":
						leaguesFtueSeen.Add(zid);
						return true;
					case "getSweepstakesRules":
						string season = AjaxString(ajax, "season") ?? leaguesSeasonId.ToString();
						reply[season] = "Season " + season + " sweepstakes: one entry per league point; no purchase necessary.";
						return true;
				}
			}
			return false;
		}

		private static Dictionary<string, object> LeaguesLeaderboard(List<KeyValuePair<string, long>> players, string zid)
		{
			Dictionary<string, object> board = new Dictionary<string, object>();
			for (int rank = 1; rank <= players.Count; rank++)
			{
				KeyValuePair<string, long> player = players[rank - 1];
				board[rank.ToString()] = new Dictionary<string, object> { { "isMe", player.Key == zid }, { "f", player.Key }, { "r", rank },
					{ "lp", player.Value }, { "hp", 0 }, { "hw", 0 }, { "user_season_progress", player.Value } };
			}
			return board;
		}

		private static string AjaxString(JsonElement ajax, string key)
		{
			JsonElement value;
			return ajax.TryGetProperty(key, out value) && value.ValueKind != JsonValueKind.Null ? value.ToString() : null;
		}
	}
}
