// Stand-in for the game server: table chat. A QuickChat sendChat message ({"values":[text, recipient]}) is relayed
// to everyone at the sender's table, the sender included, as %xt%QuickChat%room%text%%senderId% (room: the room
// the extension was addressed at; the empty field is the private sender, unused for table chat).
using System.Collections.Generic;
using System.Globalization;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		private void HandleChat(ClientConnection client, Dictionary<string, object> data, string room)
		{
			List<object> values = data.ContainsKey("values") ? data["values"] as List<object> : null;
			string text = values != null && values.Count > 0 ? values[0] as string : null;
			List<ClientConnection> table = null;
			lock (this.clients)
			{
				Room found = this.rooms.Find(r => r.isGame && r.users.Contains(client));
				if (found != null)
				{
					table = new List<ClientConnection>(found.users);
				}
			}
			if (text == null || table == null)
			{
				this.Write("no table chat for user " + client.userId);
				return;
			}
			string message = "%xt%QuickChat%" + room + "%" + text + "%%" + client.userId.ToString(CultureInfo.InvariantCulture) + "%";
			foreach (ClientConnection user in table)
			{
				user.Send(message);
			}
		}
	}
}
