// Stand-in for the Zoom presence server (not the real server): a TCP server on a loopback port that keeps who is
// online and where, in the forms the client's Wellezo.Casino.Platform.Zoom layer writes and reads. Messages are
// UTF-8 text ended by a 0 byte both ways. The client sends JSON requests {"package","request","params"}:
//   login   {zid, name, hash, timestamp, friends:[zid…]}: the hash must be the one the web back-end stand-in gives
//           out for that zid and timestamp (PresenceServer.Hash); a wrong one is answered isys%loginKO and closed.
//           Else isys%loginOK, then one pres line for each listed friend who is online, and the user's own pres
//           line to each online user who lists the user as a friend.
//   update  {serverId, roomId, roomDescription, roomStakes, chipStack, level}: where the user is now; sent on as
//           updateNotify to each online user who lists the user.
//   invite  {snUid, message}: relayed to that user, when online, as ichat%<sender>%<sender>_<snUid>%<message>.
//   hb      answered hb.
// The server writes '%'-separated lines: pres%zid%poker%on|off%name%picture%serverId,roomId,description,stakes,chips,level
// and updateNotify%zid%serverId,roomId,description,stakes,chips,level. A user whose connection closes is sent
// as off to those who list the user. It is not a presence server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace PresenceServerStandIn
{
	public class PresenceServer : IDisposable
	{
		/// <summary>The key the two stand-ins share for the login hash.</summary>
		public const string HashKey = "wellezo-presence-stand-in";

		private class User
		{
			public TcpClient tcp;
			public string zid;
			public string name;
			public string location = "0,0,,,0,0";
			public HashSet<string> friends = new HashSet<string>();
			public readonly object writeLock = new object();
		}

		private readonly TcpListener listener;
		private readonly Dictionary<string, User> online = new Dictionary<string, User>();
		private volatile bool stopped;

		public PresenceServer(int port)
		{
			this.listener = new TcpListener(IPAddress.Loopback, port);
			this.listener.Start();
			this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
			new Thread(this.AcceptLoop) { IsBackground = true }.Start();
		}

		public int Port { get; private set; }

		public event Action<string> Log;

		/// <summary>The hash a user logs in with: hex SHA-256 of "zid:timestamp:key".</summary>
		public static string Hash(string zid, string timestamp)
		{
			using (SHA256 sha = SHA256.Create())
			{
				byte[] bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(zid + ":" + timestamp + ":" + HashKey));
				return string.Concat(bytes.Select(b => b.ToString("x2", CultureInfo.InvariantCulture)));
			}
		}

		public static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: PresenceServer <port>");
				return;
			}
			using (PresenceServer server = new PresenceServer(int.Parse(args[0], CultureInfo.InvariantCulture)))
			{
				server.Log += Console.WriteLine;
				Console.WriteLine("presence server stand-in listening on 127.0.0.1:" + server.Port);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		/// <summary>Closes the connection of an online user, as a network drop would.</summary>
		public void Drop(string zid)
		{
			User user;
			lock (this.online)
			{
				this.online.TryGetValue(zid, out user);
			}
			if (user != null)
			{
				user.tcp.Close();
			}
		}

		public void Dispose()
		{
			this.stopped = true;
			this.listener.Stop();
			lock (this.online)
			{
				foreach (User user in this.online.Values.ToArray())
				{
					user.tcp.Close();
				}
			}
		}

		private void Write(string line)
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
				new Thread(() => this.ReadLoop(new User { tcp = tcp })) { IsBackground = true }.Start();
			}
		}

		private void ReadLoop(User user)
		{
			MemoryStream message = new MemoryStream();
			byte[] buffer = new byte[4096];
			try
			{
				NetworkStream stream = user.tcp.GetStream();
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					for (int i = 0; i < count; i++)
					{
						if (buffer[i] != 0)
						{
							message.WriteByte(buffer[i]);
							continue;
						}
						string text = Encoding.UTF8.GetString(message.ToArray());
						message.SetLength(0);
						try
						{
							this.Handle(user, text);
						}
						catch (Exception e)
						{
							this.Write("could not answer '" + text + "': " + e.Message);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			user.tcp.Close();
			this.GoOffline(user);
		}

		private void Handle(User user, string text)
		{
			JsonElement request = JsonDocument.Parse(text).RootElement;
			string command = request.GetProperty("request").GetString();
			JsonElement parameters;
			request.TryGetProperty("params", out parameters);
			if (command == "login")
			{
				this.LogIn(user, parameters);
			}
			else if (user.zid == null)
			{
				this.Write("request before login: " + command);
			}
			else if (command == "update")
			{
				user.location = string.Join(",", Field(parameters, "serverId"), Field(parameters, "roomId"), Field(parameters, "roomDescription"),
					Field(parameters, "roomStakes"), Field(parameters, "chipStack"), Field(parameters, "level"));
				this.Write(user.zid + " is at " + user.location);
				this.SendToFollowers(user, "updateNotify%" + user.zid + "%" + user.location);
			}
			else if (command == "invite")
			{
				string target = Field(parameters, "snUid");
				User friend;
				lock (this.online)
				{
					this.online.TryGetValue(target, out friend);
				}
				this.Write(user.zid + " invites " + target + (friend == null ? " (offline)" : string.Empty));
				if (friend != null)
				{
					Send(friend, "ichat%" + user.zid + "%" + user.zid + "_" + target + "%" + Field(parameters, "message"));
				}
			}
			else if (command == "hb")
			{
				Send(user, "hb");
			}
			else
			{
				this.Write("no answer for " + command);
			}
		}

		private void LogIn(User user, JsonElement parameters)
		{
			string zid = Field(parameters, "zid");
			if (zid.Length == 0 || Field(parameters, "hash") != Hash(zid, Field(parameters, "timestamp")))
			{
				this.Write("login refused for '" + zid + "'");
				Send(user, "isys%loginKO");
				user.tcp.Close();
				return;
			}
			user.zid = zid;
			user.name = Field(parameters, "name");
			JsonElement friends;
			if (parameters.TryGetProperty("friends", out friends) && friends.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement friend in friends.EnumerateArray())
				{
					user.friends.Add(friend.ToString());
				}
			}
			User older;
			List<User> friendsOnline;
			lock (this.online)
			{
				this.online.TryGetValue(zid, out older);
				this.online[zid] = user;
				friendsOnline = this.online.Values.Where(u => user.friends.Contains(u.zid)).ToList();
			}
			if (older != null && older != user)
			{
				older.tcp.Close();
			}
			this.Write("logged in '" + zid + "' with " + user.friends.Count + " friends");
			Send(user, "isys%loginOK");
			foreach (User friend in friendsOnline)
			{
				Send(user, Presence(friend, "on"));
			}
			this.SendToFollowers(user, Presence(user, "on"));
		}

		private void GoOffline(User user)
		{
			lock (this.online)
			{
				User current;
				if (user.zid == null || !this.online.TryGetValue(user.zid, out current) || current != user)
				{
					return;
				}
				this.online.Remove(user.zid);
			}
			this.Write(user.zid + " went offline");
			this.SendToFollowers(user, Presence(user, "off"));
		}

		private static string Presence(User user, string status)
		{
			return "pres%" + user.zid + "%poker%" + status + "%" + user.name + "%%" + user.location;
		}

		/// <summary>Sends the line to each online user who lists this one as a friend.</summary>
		private void SendToFollowers(User user, string line)
		{
			List<User> followers;
			lock (this.online)
			{
				followers = this.online.Values.Where(u => u != user && u.friends.Contains(user.zid)).ToList();
			}
			foreach (User follower in followers)
			{
				Send(follower, line);
			}
		}

		private static string Field(JsonElement parameters, string key)
		{
			JsonElement value;
			if (parameters.ValueKind != JsonValueKind.Object || !parameters.TryGetProperty(key, out value))
			{
				return string.Empty;
			}
			return (value.ValueKind == JsonValueKind.String ? value.GetString() : value.ToString()).Replace("%", string.Empty).Replace(",", string.Empty);
		}

		private static void Send(User user, string line)
		{
			byte[] text = Encoding.UTF8.GetBytes(line);
			byte[] bytes = new byte[text.Length + 1];
			Buffer.BlockCopy(text, 0, bytes, 0, text.Length);
			try
			{
				lock (user.writeLock)
				{
					user.tcp.GetStream().Write(bytes, 0, bytes.Length);
				}
			}
			catch (Exception)
			{
				user.tcp.Close();
			}
		}
	}
}
