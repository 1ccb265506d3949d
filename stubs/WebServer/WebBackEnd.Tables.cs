// Stand-in for the game's web back end, table choice (not the real server):
//  - ep.php "getTableList": for each kind of table the stakes it is played at, as the game-server stand-in holds
//    them: "normal" (size, smBlind, bgBlind, buyIn: the least buy-in, 20 big blinds), "sitngo" (size, fee, smBlind,
//    bgBlind, buyIn: the stakes the Sit-n-Go table selector offers, the first the Sit-n-Go feature's own default; the
//    buy-in is the chips each player starts the tournament with, the fee what the player's balance pays) and
//    "unifiedJump" (smBlind, buyIn).
//  - api/ "LobbyFtueGetGrantAmount": the first-time lobby grant, lobbyFtueGrantChips once per user
//    ({"grantSuccessful","grantAmount"}); later asks, and asks without a session, get none.
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public long lobbyFtueGrantChips = 5000;
		/// <summary>The chips each Sit-n-Go player starts with at the game-server stand-in (its tournamentStack).</summary>
		private const long SitNGoStack = 1000;

		private readonly HashSet<string> lobbyFtueGranted = new HashSet<string>();

		private static Dictionary<string, object> Stakes(params object[] pairs)
		{
			Dictionary<string, object> stakes = new Dictionary<string, object>();
			for (int i = 0; i + 1 < pairs.Length; i += 2) stakes[(string)pairs[i]] = pairs[i + 1];
			return stakes;
		}

		private bool TablesEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (command != "getTableList") return false;
			reply["normal"] = new List<object> {
				Stakes("size", 9, "smBlind", 50, "bgBlind", 100, "buyIn", 2000), Stakes("size", 5, "smBlind", 500, "bgBlind", 1000, "buyIn", 20000) };
			reply["sitngo"] = new List<object> { Stakes("size", 9, "fee", 10, "smBlind", 3, "bgBlind", 6, "buyIn", SitNGoStack), Stakes("size", 9, "fee", 100, "smBlind", 25, "bgBlind", 50, "buyIn", SitNGoStack),
				Stakes("size", 9, "fee", 1000, "smBlind", 250, "bgBlind", 500, "buyIn", SitNGoStack), Stakes("size", 2, "fee", 100, "smBlind", 50, "bgBlind", 100, "buyIn", SitNGoStack) };
			reply["unifiedJump"] = new List<object> { Stakes("smBlind", 50, "buyIn", 2000) };
			return true;
		}

		private bool TablesAjax(string action, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (action != "LobbyFtueGetGrantAmount") return false;
			string zid = SessionZid(parameters);
			bool granted;
			lock (lobbyFtueGranted) granted = zid != null && lobbyFtueGranted.Add(zid);
			if (granted) AddChips(zid, lobbyFtueGrantChips);
			reply["grantSuccessful"] = granted;
			reply["grantAmount"] = granted ? lobbyFtueGrantChips : 0;
			return true;
		}
	}
}
