// Stand-in for the game server: a small TCP server on a loopback port that answers what the client's
// Wellezo.Casino.Platform.SmartFox layer sends, in the forms its request and response classes read and write.
// Messages are UTF-8 text ended by a 0 byte both ways:
//   XML system messages   <msg t='sys'><body action='login' r='0'>…</body></msg>
//   XML extension msgs    <msg t='xt'><body action='xtReq' r='1'><![CDATA[<dataObj>…</dataObj>]]></body></msg>
//   JSON extension msgs   {"t":"xt","b":{"x":extension,"r":room,"o":{"commandName":command,…}}}
//   string extension msgs %xt%command%room%field…%   (sent by the server only)
// It answers the version check, login (logOK with the user's id and name, then the room list; logKO with a
// reason), logout, joining a room (superJoin → joinOK/joinKO; a user whose connection dropped at a table is put
// back there when it joins the lobby again), client heartbeats (hb → clientHeartbeat),
// and sends server heartbeats (requestHeartBeat) that the client answers with Heartbeat. It is not a game server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace GameServerStandIn
{
	public class Room
	{
		public int id;
		public string name;
		public bool isGame;
		public bool isLobby;
		public int maxUsers;
		public string gameType;
		public long smallBlind;
		public long bigBlind;
		public long fee;
		public bool started;
		public int round;
		public List<ClientConnection> users = new List<ClientConnection>();
	}

	public partial class GameServer : IDisposable
	{
		private readonly TcpListener listener;
		/// <summary>The connected clients; locked wherever the clients or the rooms' users are read or changed.</summary>
		internal readonly List<ClientConnection> clients = new List<ClientConnection>();
		private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
		private readonly Timer heartbeatTimer;
		private int lastUserId;
		private int lastHeartbeatId;
		private volatile bool stopped;

		public readonly List<Room> rooms = new List<Room>();

		/// <summary>
		/// Listens on the loopback address; port 0 takes a free port. Accounts maps a user's zid to the only
		/// password it logs in with; other zids log in with any password. heartbeatSeconds 0 sends no beats.
		/// </summary>
		public GameServer(int port, IDictionary<string, string> accounts, double heartbeatSeconds)
		{
			foreach (KeyValuePair<string, string> account in accounts)
			{
				this.passwords[account.Key] = account.Value;
			}
			this.rooms.Add(new Room { id = 1, name = "Lobby", isLobby = true, maxUsers = 1000 });
			this.rooms.Add(new Room { id = 2, name = "Table 1", isGame = true, maxUsers = 9, gameType = "Normal", smallBlind = 50, bigBlind = 100 });
			this.rooms.Add(new Room { id = 3, name = "Table 2", isGame = true, maxUsers = 5, gameType = "Fast", smallBlind = 500, bigBlind = 1000 });
			this.listener = new TcpListener(IPAddress.Loopback, port);
			this.listener.Start();
			this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
			new Thread(this.AcceptLoop) { IsBackground = true }.Start();
			if (heartbeatSeconds > 0)
			{
				int period = (int)(heartbeatSeconds * 1000);
				this.heartbeatTimer = new Timer(delegate { this.SendHeartbeats(); }, null, period, period);
			}
		}

		public int Port { get; private set; }

		/// <summary>
		/// The seconds a seated user has for its turn (--turn-timeout).
		/// </summary>
		public int turnTimeoutSeconds = TableRoom.TurnTimeout;

		public event Action<string> Log;

		public static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: GameServer <port> [--heartbeat seconds] [--turn-timeout seconds] [--level-up N,N,...] [--stand-in-tips] [--chips N] [zid:password ...]");
				return;
			}
			Dictionary<string, string> accounts = new Dictionary<string, string>();
			double heartbeat = 30;
			int turnTimeout = TableRoom.TurnTimeout;
			int[] levelThresholds = new int[0];
			bool standInTips = false;
			long chips = 5000;
			for (int i = 1; i < args.Length; i++)
			{
				if (args[i] == "--heartbeat" && i + 1 < args.Length)
				{
					heartbeat = double.Parse(args[++i], CultureInfo.InvariantCulture);
				}
				else if (args[i] == "--turn-timeout" && i + 1 < args.Length)
				{
					turnTimeout = int.Parse(args[++i], CultureInfo.InvariantCulture);
				}
				else if (args[i] == "--level-up" && i + 1 < args.Length)
				{
					levelThresholds = Array.ConvertAll(args[++i].Split(','), int.Parse);
				}
				else if (args[i] == "--chips" && i + 1 < args.Length)
				{
					chips = long.Parse(args[++i], CultureInfo.InvariantCulture);
				}
				else if (args[i] == "--stand-in-tips")
				{
					standInTips = true;
				}
				else if (args[i].Contains(":"))
				{
					accounts[args[i].Substring(0, args[i].IndexOf(':'))] = args[i].Substring(args[i].IndexOf(':') + 1);
				}
			}
			using (GameServer server = new GameServer(int.Parse(args[0], CultureInfo.InvariantCulture), accounts, heartbeat))
			{
				server.Log += Console.WriteLine;
				server.turnTimeoutSeconds = turnTimeout;
				server.levelThresholds = levelThresholds;
				server.standInTips = standInTips;
				server.startingChips = chips;
				Console.WriteLine("game server stand-in listening on 127.0.0.1:" + server.Port);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		public void Dispose()
		{
			this.stopped = true;
			if (this.heartbeatTimer != null)
			{
				this.heartbeatTimer.Dispose();
			}
			this.listener.Stop();
			lock (this.clients)
			{
				foreach (ClientConnection client in this.clients.ToArray())
				{
					client.Close();
				}
			}
		}

		internal void Write(string line)
		{
			Action<string> log = this.Log;
			if (log != null)
			{
				log(line);
			}
		}

		private void AcceptLoop()
		{
			while (!this.stopped)
			{
				TcpClient tcp;
				try
				{
					tcp = this.listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				ClientConnection client = new ClientConnection(this, tcp);
				lock (this.clients)
				{
					this.clients.Add(client);
				}
				new Thread(client.ReadLoop) { IsBackground = true }.Start();
			}
		}

		internal void Remove(ClientConnection client)
		{
			lock (this.clients)
			{
				this.clients.Remove(client);
				foreach (Room room in this.rooms)
				{
					room.users.Remove(client);
				}
			}
		}

		private void SendHeartbeats()
		{
			lock (this.clients)
			{
				foreach (ClientConnection client in this.clients)
				{
					if (client.userId > 0)
					{
						string id = Interlocked.Increment(ref this.lastHeartbeatId).ToString(CultureInfo.InvariantCulture);
						client.Send("%xt%requestHeartBeat%-1%{\"id\":\"" + id + "\"}%");
					}
				}
			}
		}

		/// <summary>
		/// Answers one message; a message that needs no answer gets none.
		/// </summary>
		internal void Handle(ClientConnection client, string message)
		{
			if (message.StartsWith("<"))
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(message);
				XmlElement body = (XmlElement)document.SelectSingleNode("/msg/body");
				string type = document.DocumentElement.GetAttribute("t");
				string action = body.GetAttribute("action");
				if (type == "sys")
				{
					this.HandleSystem(client, action, body);
				}
				else
				{
					Dictionary<string, object> data = DataObject.Read(body.InnerText);
					this.HandleExtension(client, Convert.ToString(data.ContainsKey(DataObject.CommandKey) ? data[DataObject.CommandKey] : null), data, body.GetAttribute("r"));
				}
			}
			else if (message.StartsWith("{"))
			{
				Dictionary<string, object> json = Json.Read(message);
				Dictionary<string, object> body = (Dictionary<string, object>)json["b"];
				Dictionary<string, object> operation = (Dictionary<string, object>)body["o"];
				this.HandleExtension(client, Convert.ToString(operation[DataObject.CommandKey]), operation, Convert.ToString(body["r"], CultureInfo.InvariantCulture));
			}
		}

		private void HandleSystem(ClientConnection client, string action, XmlElement body)
		{
			switch (action)
			{
				case "versionCheck":
					client.Send(Sys("versionCheckOK", 0, ""));
					break;
				case "login":
					this.Login(client, body);
					break;
				case "logout":
					lock (this.clients)
					{
						foreach (Room room in this.rooms)
						{
							room.users.Remove(client);
						}
					}
					client.userId = 0;
					client.Send(Sys("logout", -1, ""));
					break;
				default:
					this.Write("no answer for sys " + action);
					break;
			}
		}

		private void Login(ClientConnection client, XmlElement body)
		{
			XmlNode nick = body.SelectSingleNode("login/nick");
			XmlNode password = body.SelectSingleNode("login/pword");
			string zid = nick != null ? nick.InnerText : string.Empty;
			string expected;
			string error = null;
			if (zid.Length == 0)
			{
				error = "InvalidUserName";
			}
			else if (this.passwords.TryGetValue(zid, out expected) && (password == null || password.InnerText != expected))
			{
				error = "WrongPassword";
			}
			if (error != null)
			{
				this.Write("login refused for '" + zid + "': " + error);
				client.Send(Xt("logKO", -1, "<var n='error' t='s'>" + error + "</var>"));
				return;
			}
			client.userId = Interlocked.Increment(ref this.lastUserId);
			client.zid = zid;
			this.Write("logged in '" + zid + "' as user " + client.userId);
			client.Send(Xt("logOK", -1, "<var n='id' t='n'>" + client.userId + "</var><var n='name' t='s'>" + SecurityElement.Escape(zid) + "</var>"));
			client.Send(Sys("rmList", 0, this.RoomList()));
		}

		private string RoomList()
		{
			StringBuilder builder = new StringBuilder("<rmList>");
			lock (this.clients)
			{
				foreach (Room room in this.rooms)
				{
					builder.AppendFormat(CultureInfo.InvariantCulture, "<rm id='{0}' priv='0' temp='0' game='{1}' ucnt='{2}' scnt='0' maxu='{3}' maxs='0' lmb='{4}'><n><![CDATA[{5}]]></n></rm>",
						room.id, room.isGame ? 1 : 0, room.users.Count, room.maxUsers, room.isLobby ? 1 : 0, room.name);
				}
			}
			return builder.Append("</rmList>").ToString();
		}

		private void HandleExtension(ClientConnection client, string command, Dictionary<string, object> data, string room)
		{
			switch (command)
			{
				case "superJoin":
					this.Join(client, Convert.ToInt32(data["roomToJoin"], CultureInfo.InvariantCulture));
					break;
				case "findRoom":
				case "hyperPlayNow":
				case "hyperJoin":
				case "hyperFindJumpRoom":
					this.HandleLobby(client, command, data);
					break;
				case "hb":
					client.Send("%xt%clientHeartbeat%" + room + "%{\"id\":" + Convert.ToString(data["id"], CultureInfo.InvariantCulture) + ",\"ping\":" + Convert.ToString(data["ping"], CultureInfo.InvariantCulture) + ",\"timeStamp\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "}%");
					break;
				case "CasinoGame": this.HandleCasino(client, data); break;
				case "sendChat":
					this.HandleChat(client, data, room);
					break;
				case "Heartbeat":
					this.Write("heartbeat " + Convert.ToString(data["id"], CultureInfo.InvariantCulture) + " answered by user " + client.userId);
					break;
				default:
					if (!TableRoom.Handle(this, client, command, data) && !this.HandleBuddies(client, command, data) && !this.HandleChips(client, command, data) && !this.HandleShootout(client, command) && !this.HandleGifts(client, command, data))
					{
						this.Write("no answer for " + command);
					}
					break;
			}
		}

		internal void Join(ClientConnection client, int roomId)
		{
			Room room;
			string error;
			StringBuilder users = new StringBuilder();
			lock (this.clients)
			{
				room = this.rooms.Find(r => r.id == roomId);
				error = client.userId == 0 ? "Not logged in" : room == null ? "Room not found" : room.users.Count >= room.maxUsers ? "Room is full" : null;
				if (error != null)
				{
					client.Send(Sys("joinKO", -1, "<error msg='" + SecurityElement.Escape(error) + "' />"));
					return;
				}
				foreach (Room other in this.rooms)
				{
					other.users.Remove(client);
				}
				room.users.Add(client);
				for (int i = 0; i < room.users.Count; i++)
				{
					ClientConnection user = room.users[i];
					users.AppendFormat(CultureInfo.InvariantCulture, "<u i='{0}' m='0' s='0' p='{1}'><n><![CDATA[{2}]]></n><vars><var n='fullname' t='s'><![CDATA[{2}]]></var></vars></u>", user.userId, i, user.zid);
				}
			}
			string vars = string.Format(CultureInfo.InvariantCulture,
				"<vars><var n='gameType' t='s'>{0}</var><var n='maxPlayers' t='n'>{1}</var><var n='smallBlind' t='n'>{2}</var><var n='bigBlind' t='n'>{3}</var><var n='maxBuyin' t='n'>{4}</var><var n='turnTimeout' t='n'>{7}</var><var n='sitsFilled' t='n'>0</var><var n='numberOfPlayers' t='n'>{5}</var><var n='tableType' t='s'>{6}</var><var n='serverName' t='s'>stand-in</var></vars>",
				room.gameType ?? string.Empty, room.maxUsers, room.smallBlind, room.bigBlind, room.bigBlind * 100, room.users.Count, room.isGame ? "game" : "lobby", TableRoom.TurnTimeout);
			client.Send(Sys("joinOK", room.id, "<pid id='" + (room.users.Count - 1) + "' />" + vars + "<uLs r='" + room.id + "'>" + users + "</uLs>"));
			if (room.isLobby)
			{
				TableRoom.Rejoin(this, client);
			}
		}

		internal static string Sys(string action, int room, string content)
		{
			return "<msg t='sys'><body action='" + action + "' r='" + room + "'>" + content + "</body></msg>";
		}

		internal static string Xt(string command, int room, string vars)
		{
			return "<msg t='xt'><body action='xtRes' r='" + room + "'><![CDATA[<dataObj><var n='" + DataObject.CommandKey + "' t='s'>" + command + "</var>" + vars + "</dataObj>]]></body></msg>";
		}
	}
}
