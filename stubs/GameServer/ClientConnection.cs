// Stand-in for the game server: one connected client, reading 0-terminated UTF-8 messages and writing answers.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GameServerStandIn
{
	public class ClientConnection
	{
		private readonly GameServer server;
		private readonly TcpClient tcp;
		private readonly NetworkStream stream;
		private readonly object writeLock = new object();

		public int userId;
		public string zid;

		public ClientConnection(GameServer server, TcpClient tcp)
		{
			this.server = server;
			this.tcp = tcp;
			this.stream = tcp.GetStream();
		}

		public void ReadLoop()
		{
			MemoryStream message = new MemoryStream();
			byte[] buffer = new byte[4096];
			try
			{
				int count;
				while ((count = this.stream.Read(buffer, 0, buffer.Length)) > 0)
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
							this.server.Handle(this, text);
						}
						catch (Exception e)
						{
							this.server.Write("could not answer '" + text + "': " + e.Message);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			this.Close();
		}

		public void Send(string message)
		{
			byte[] text = Encoding.UTF8.GetBytes(message);
			byte[] bytes = new byte[text.Length + 1];
			Buffer.BlockCopy(text, 0, bytes, 0, text.Length);
			try
			{
				lock (this.writeLock)
				{
					this.stream.Write(bytes, 0, bytes.Length);
				}
			}
			catch (Exception)
			{
				this.Close();
			}
		}

		public void Close()
		{
			this.server.Remove(this);
			this.tcp.Close();
		}
	}
}
