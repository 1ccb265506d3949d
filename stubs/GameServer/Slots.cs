// Stand-in for the game server: the casino zone WellezoCasino of the slots room. Its requests come as the
// "CasinoGame" extension with the command under "cmd":
//   RoomList        the slot machine rooms of the game type asked for → RoomList {rooms: [{id, gameType, theme}]}
//   JoinCasinoRoom  toRoomId → JoinCasinoRoom
//   SlotsDebug      theme → CasinoSlotsJoinGame {gameId, currentMachine, smartBet}
//   SlotsDebug      var2 "playSpin", gid, bet → CasinoSlotsSpin: the bet is taken, the reels stop at random,
//                   each payline whose reels all show one symbol pays the bet times that symbol's multiplier,
//                   and the wins are paid, in and out of the user's one balance (Chips.cs); a bet above its
//                   chips gets isError with a message.
// The machines (reels, symbols, paylines, bet steps) are read from SlotMachines.json, which the web back end's
// stand-in hands to the client as each machine's info. Answers are JSON extension messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		public const string CasinoZone = "WellezoCasino";

		private class SlotsPlayer
		{
			public int roomId;
			public string gameId;
			public Dictionary<string, object> machine;
		}

		private readonly Dictionary<ClientConnection, SlotsPlayer> slotsPlayers = new Dictionary<ClientConnection, SlotsPlayer>();
		private readonly Random slotsRandom = new Random();
		private List<object> slotMachines;
		private int lastGameId;

		/// <summary>
		/// The machines of SlotMachines.json beside the program: each with its roomId and machineInfo.
		/// </summary>
		public static List<object> ReadSlotMachines()
		{
			string path = Path.Combine(AppContext.BaseDirectory, "SlotMachines.json");
			return (List<object>)Json.Read(File.ReadAllText(path))["machines"];
		}

		private void HandleCasino(ClientConnection client, Dictionary<string, object> data)
		{
			if (this.slotMachines == null)
			{
				this.slotMachines = ReadSlotMachines();
			}
			SlotsPlayer player;
			lock (this.slotsPlayers)
			{
				if (!this.slotsPlayers.TryGetValue(client, out player))
				{
					this.slotsPlayers[client] = player = new SlotsPlayer();
				}
			}
			string command = Text(data, "cmd");
			if (command == "RoomList")
			{
				List<object> rooms = new List<object>();
				foreach (Dictionary<string, object> machine in this.slotMachines)
				{
					if (Text(data, "gameType") == CasinoZone)
					{
						rooms.Add(new Dictionary<string, object> { { "id", machine["roomId"] }, { "gameType", CasinoZone }, { "theme", Text(Info(machine), "themeName") } });
					}
				}
				client.Send(JsonXt("RoomList", new Dictionary<string, object> { { "rooms", rooms } }));
			}
			else if (command == "JoinCasinoRoom")
			{
				player.roomId = Number(data, "toRoomId");
				client.Send(JsonXt("JoinCasinoRoom", new Dictionary<string, object>()));
			}
			else if (command == "SlotsDebug" && Text(data, "var2") == "playSpin")
			{
				this.Spin(client, player, Text(data, "gid"), long.Parse(Text(data, "bet"), CultureInfo.InvariantCulture));
			}
			else if (command == "SlotsDebug")
			{
				player.machine = this.slotMachines.Find(m => Text(Info((Dictionary<string, object>)m), "themeName") == Text(data, "theme")) as Dictionary<string, object>;
				if (player.machine == null)
				{
					client.Send(JsonXt("CasinoSlotsJoinGame", new Dictionary<string, object> { { "isError", true }, { "errorCode", 2 }, { "errorMessage", "No machine " + Text(data, "theme") } }));
					return;
				}
				player.gameId = "game-" + ++this.lastGameId;
				this.Write("user " + client.userId + " plays " + Text(data, "theme") + " as " + player.gameId);
				client.Send(JsonXt("CasinoSlotsJoinGame", new Dictionary<string, object> { { "gameId", player.gameId }, { "currentMachine", Text(data, "theme") }, { "smartBet", BetSteps(player.machine)[0] } }));
			}
			else
			{
				this.Write("no answer for casino command " + command);
			}
		}

		private void Spin(ClientConnection client, SlotsPlayer player, string gameId, long bet)
		{
			if (player.machine == null || gameId != player.gameId || bet <= 0)
			{
				client.Send(JsonXt("CasinoSlotsSpin", new Dictionary<string, object> { { "isError", true }, { "errorCode", 3 }, { "errorMessage", "No such game" }, { "gameId", gameId }, { "bet", bet } }));
				return;
			}
			long chips = this.Chips(client.zid);
			if (bet > chips)
			{
				this.Write("spin of " + bet + " refused: user " + client.userId + " has " + chips);
				client.Send(JsonXt("CasinoSlotsSpin", new Dictionary<string, object> { { "isError", true }, { "errorCode", 1 }, { "errorMessage", "Not enough chips" }, { "gameId", gameId }, { "bet", bet } }));
				return;
			}
			Dictionary<string, object> info = Info(player.machine);
			List<object> reels = Section(info, "reels");
			Dictionary<string, long> multipliers = new Dictionary<string, long>();
			foreach (Dictionary<string, object> symbol in Section(info, "symbols"))
			{
				multipliers[Text(symbol, "symbolName")] = long.Parse(Text(symbol, "multiplier"), CultureInfo.InvariantCulture);
			}
			List<object> stops = new List<object>();
			int[] positions = new int[reels.Count];
			for (int i = 0; i < reels.Count; i++)
			{
				positions[i] = this.slotsRandom.Next(((List<object>)((Dictionary<string, object>)reels[i])["symbols"]).Count);
				stops.Add(new Dictionary<string, object> { { "position", positions[i] }, { "lock", false } });
			}
			long payout = 0;
			List<object> entries = new List<object>();
			List<object> payLines = (List<object>)info["payLines"];
			for (int line = 0; line < payLines.Count; line++)
			{
				Dictionary<string, object> symbols = new Dictionary<string, object>();
				string first = null;
				bool won = true;
				for (int reel = 0; reel < reels.Count; reel++)
				{
					int row = int.Parse(Convert.ToString(((List<object>)payLines[line])[reel], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
					List<object> strip = (List<object>)((Dictionary<string, object>)reels[reel])["symbols"];
					string name = (string)strip[(positions[reel] + row) % strip.Count];
					first = first ?? name;
					won &= name == first;
					symbols[reel.ToString(CultureInfo.InvariantCulture)] = new Dictionary<string, object> { { "reelId", reel }, { "positionInReel", row }, { "symbolName", name } };
				}
				if (won)
				{
					long amount = bet * multipliers[first];
					payout += amount;
					entries.Add(new Dictionary<string, object> { { "payoutType", "line" }, { "payoutAmount", amount },
						{ "matchDetails", new Dictionary<string, object> { { "matchType", "line" }, { "symbolId", first }, { "lineId", line }, { "symbols", symbols } } } });
				}
			}
			this.Write("user " + client.userId + " spun " + bet + " on " + gameId + ": stops " + string.Join(",", positions) + ", paid " + payout + ", chips " + this.AddChips(client.zid, payout - bet));
			client.Send(JsonXt("CasinoSlotsSpin", new Dictionary<string, object> { { "gameId", gameId }, { "bet", bet }, { "reels", stops }, { "payout", payout },
				{ "winState", payout > 0 ? "win" : "none" }, { "mode", "normal" }, { "spinsLeft", 0 }, { "payoutEntries", entries } }));
		}

		private static Dictionary<string, object> Info(Dictionary<string, object> machine)
		{
			return (Dictionary<string, object>)machine["machineInfo"];
		}

		/// <summary>
		/// A machine info section holds its list under its own name again, as in "reels": {"reels": […]}.
		/// </summary>
		private static List<object> Section(Dictionary<string, object> info, string name)
		{
			return (List<object>)((Dictionary<string, object>)info[name])[name];
		}

		private static List<long> BetSteps(Dictionary<string, object> machine)
		{
			return Section(Info(machine), "betIncrements").ConvertAll(step => long.Parse((string)step, CultureInfo.InvariantCulture));
		}

		private static string Text(Dictionary<string, object> data, string key)
		{
			object value;
			return data.TryGetValue(key, out value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
		}

		private static string JsonXt(string command, Dictionary<string, object> values)
		{
			values["commandName"] = command;
			return JsonSerializer.Serialize(new Dictionary<string, object> { { "t", "xt" }, { "b", new Dictionary<string, object> { { "r", -1 }, { "o", values } } } });
		}
	}
}
