// Stand-in for the game's web back end, the lucky bonus (not the real server). The user is the session's
// (WebBackEnd.Session.cs); a request without one is refused (MissingParams).
//  - ep.php "luckyBonusState": "eligible" (the time has come), "next_eligible_time" (unix seconds),
//    "total_lucky_bonus_spins" (spins taken) and "multiplier".
//  - ep.php "luckyBonusFreeSpin": before the next eligible time it is refused (InvalidCommand); else one row of
//    the chip pay table drawn at random: its "combos", "chip_granted" (its amount times the multiplier) added to the
//    balance, "total_chip" (the new balance), and the next eligible time, luckyBonusSeconds on.
//  - api/ "getLuckyBonusPayTable" {"isMegaLuckyBonus"}: {"LuckyBonusPaytableResponse": {"isMegaLuckyBonus","res"}},
//    the rows of the chip table ({"combos","amount"}) or of the gold table ({"combos","goldMultiplier"}).
//  - api/ "LuckyBonusReplacementGrant": while the lucky bonus is due, replacementGrantChips are granted in its place
//    (and the bonus waits luckyBonusSeconds again): {"grantSuccessful","grantAmount"}.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public long luckyBonusSeconds = 4 * 3600;
		public long replacementGrantChips = 2000;

		private static readonly string[][] LuckyBonusCombos = {
			new[] { "cherry", "cherry", "cherry" }, new[] { "bar", "bar", "bar" }, new[] { "seven", "seven", "seven" }, new[] { "diamond", "diamond", "diamond" } };
		private static readonly long[] LuckyBonusAmounts = { 500, 1000, 2500, 5000 };
		private static readonly int[] LuckyBonusGoldMultipliers = { 2, 3, 5, 10 };
		private const int LuckyBonusMultiplier = 1;

		private readonly Dictionary<string, long> luckyBonusNext = new Dictionary<string, long>();
		private readonly Dictionary<string, int> luckyBonusSpins = new Dictionary<string, int>();
		private readonly Random luckyBonusDraw = new Random();

		private bool BonusEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (command != "luckyBonusState" && command != "luckyBonusFreeSpin") return false;
			string zid = SessionZid(parameters);
			if (zid == null)
			{
				reply["error"] = MissingParams;
				return true;
			}
			lock (luckyBonusNext)
			{
				if (command == "luckyBonusFreeSpin")
				{
					if (!TakeLuckyBonus(zid))
					{
						reply["error"] = InvalidCommand;
						return true;
					}
					int row = luckyBonusDraw.Next(LuckyBonusAmounts.Length);
					reply["combos"] = LuckyBonusCombos[row];
					reply["chip_granted"] = LuckyBonusAmounts[row] * LuckyBonusMultiplier;
					reply["actual_multiplier"] = LuckyBonusMultiplier;
					reply["total_chip"] = AddChips(zid, LuckyBonusAmounts[row] * LuckyBonusMultiplier);
				}
				long next;
				luckyBonusNext.TryGetValue(zid, out next);
				int spins;
				luckyBonusSpins.TryGetValue(zid, out spins);
				reply["eligible"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() >= next;
				reply["next_eligible_time"] = next;
				reply["total_lucky_bonus_spins"] = spins;
				reply["multiplier"] = LuckyBonusMultiplier;
			}
			return true;
		}

		/// <summary>Takes the user's lucky bonus when it is due: it waits luckyBonusSeconds again.</summary>
		private bool TakeLuckyBonus(string zid)
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), next;
			if (luckyBonusNext.TryGetValue(zid, out next) && now < next) return false;
			luckyBonusNext[zid] = now + luckyBonusSeconds;
			int spins;
			luckyBonusSpins.TryGetValue(zid, out spins);
			luckyBonusSpins[zid] = spins + 1;
			return true;
		}

		private bool BonusAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			switch (action)
			{
				case "getLuckyBonusPayTable":
					JsonElement mega;
					bool isMega = ajax.TryGetProperty("isMegaLuckyBonus", out mega) && mega.ValueKind == JsonValueKind.True;
					List<object> rows = new List<object>();
					for (int i = 0; i < LuckyBonusAmounts.Length; i++)
					{
						Dictionary<string, object> row = new Dictionary<string, object> { { "combos", LuckyBonusCombos[i] } };
						if (isMega) row["goldMultiplier"] = LuckyBonusGoldMultipliers[i]; else row["amount"] = LuckyBonusAmounts[i];
						rows.Add(row);
					}
					reply["LuckyBonusPaytableResponse"] = new Dictionary<string, object> { { "isMegaLuckyBonus", isMega }, { "res", rows } };
					return true;
				case "LuckyBonusReplacementGrant":
					string zid = SessionZid(parameters);
					bool granted;
					lock (luckyBonusNext) granted = zid != null && TakeLuckyBonus(zid);
					reply["grantSuccessful"] = granted;
					reply["grantAmount"] = granted ? replacementGrantChips : 0;
					if (granted) AddChips(zid, replacementGrantChips);
					return true;
				default:
					return false;
			}
		}
	}
}
