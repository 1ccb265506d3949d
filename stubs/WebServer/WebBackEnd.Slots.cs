// Stand-in for the game's web back end (not the real server): the slots room's Ajax action.
//  - "slotsGetMachineInfo": the setup of the machine whose themeName or machineType is "machineName" (reels,
//    symbols, paylines, bet steps, win states) under "machineInfo"; an unknown name fails (code 404). The machines
//    are those of the game server's stand-in (stubs/GameServer/SlotMachines.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private bool SlotsAjax(string action, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (action != "slotsGetMachineInfo")
			{
				return false;
			}
			JsonElement name;
			ajax.TryGetProperty("machineName", out name);
			using (JsonDocument machines = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SlotMachines.json"))))
			{
				foreach (JsonElement machine in machines.RootElement.GetProperty("machines").EnumerateArray())
				{
					JsonElement info = machine.GetProperty("machineInfo");
					if (name.ValueKind == JsonValueKind.String
						&& (info.GetProperty("themeName").GetString() == name.GetString() || info.GetProperty("machineType").GetString() == name.GetString()))
					{
						reply["machineInfo"] = info.Clone();
						return true;
					}
				}
			}
			return false;
		}
	}
}
