// Stand-in for the game server: the lobby's table finding. findRoom (and hyperPlayNow, which asks for any
// table) answers findRoom with the first game room that has a free seat and matches the stakes asked for
// (maxPlayers, smallBlind, bigBlind and speed, each when given), or findRoomFailure when none does. The client
// then joins the room with superJoin. hyperJoin joins the room it names on this server at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		private void HandleLobby(ClientConnection client, string command, Dictionary<string, object> data)
		{
			if (command == "hyperJoin")
			{
				this.Join(client, Number(data, "room"));
				return;
			}
			if (this.FindTournamentOrJumpRoom(client, command, data))
			{
				return;
			}
			Room found = null;
			lock (this.clients)
			{
				foreach (Room room in this.rooms)
				{
					if (room.isGame && room.users.Count < room.maxUsers
						&& Matches(Number(data, "maxPlayers"), room.maxUsers) && Matches(Number(data, "smallBlind"), room.smallBlind)
						&& Matches(Number(data, "bigBlind"), room.bigBlind)
						&& (!data.ContainsKey("speed") || Convert.ToString(data["speed"], CultureInfo.InvariantCulture).Length == 0 || string.Equals(Convert.ToString(data["speed"], CultureInfo.InvariantCulture), room.gameType, StringComparison.OrdinalIgnoreCase)))
					{
						found = room;
						break;
					}
				}
			}
			if (found == null)
			{
				this.Write("no table for " + command);
				client.Send(Xt("findRoomFailure", -1, string.Empty));
				return;
			}
			this.SendFindRoom(client, found);
		}

		private void SendFindRoom(ClientConnection client, Room found)
		{
			client.Send(Xt("findRoom", -1, string.Format(CultureInfo.InvariantCulture,
				"<var n='roomIdToJoin' t='n'>{0}</var><var n='roomName' t='s'>{1}</var><var n='userCount' t='n'>{2}</var><var n='maximumPlayers' t='n'>{3}</var><var n='smallBlind' t='n'>{4}</var><var n='bigBlind' t='n'>{5}</var><var n='gameType' t='s'>{6}</var><var n='maximumBuyIn' t='n'>{7}</var>",
				found.id, SecurityElement.Escape(found.name), found.users.Count, found.maxUsers, found.smallBlind, found.bigBlind, found.gameType, found.bigBlind * 100)));
		}

		private static bool Matches(long asked, long value)
		{
			return asked == 0 || asked == value;
		}

		private static int Number(Dictionary<string, object> data, string key)
		{
			object value;
			return data.TryGetValue(key, out value) ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;
		}
	}
}
