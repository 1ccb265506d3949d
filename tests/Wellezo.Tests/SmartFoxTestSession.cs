using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;

namespace Wellezo.Tests
{
	/// <summary>
	/// The smallest concrete session: connects, sends the login it is given, and turns logOK and logKO
	/// into the session's login events.
	/// </summary>
	public class SmartFoxTestSession : SmartfoxSession
	{
		public SmartFoxTestSession()
		{
			this.AddResponseHandler(LogOk.Command, (key, packet) => this.FireLoggedInEvent());
			this.AddResponseHandler(LogKo.Command, (key, packet) => this.FireLoginFailureEvent(((LogKo)packet).errorMessage));
		}

		public override int lobbyId
		{
			get { return 1; }
		}

		public SmartFoxConnection Connection
		{
			get { return this.connection; }
		}

		public void Open(int port)
		{
			this.Connect("127.0.0.1", port);
		}

		public void UseHeartbeat(HeartbeatController controller)
		{
			this.heartbeatController = controller;
		}

		public override void LogIn(Login loginRequest, string zone)
		{
			this.zone = zone;
			loginRequest.zone = zone;
			this.SendMessage(loginRequest);
		}

		public override void SetSessionActivated()
		{
		}
	}

	/// <summary>
	/// A loopback server that sends the given messages, each ended by a 0 byte, to the first client;
	/// or the given byte chunks, one write each, a short pause apart.
	/// </summary>
	public sealed class ScriptedServer : IDisposable
	{
		private readonly TcpListener listener;

		public ScriptedServer(params string[] messages) : this(ToChunks(messages))
		{
		}

		public ScriptedServer(List<byte[]> chunks)
		{
			this.listener = new TcpListener(IPAddress.Loopback, 0);
			this.listener.Start();
			this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
			new Thread(() =>
			{
				try
				{
					TcpClient client = this.listener.AcceptTcpClient();
					client.NoDelay = true;
					foreach (byte[] chunk in chunks)
					{
						client.GetStream().Write(chunk, 0, chunk.Length);
						Thread.Sleep(50);
					}
				}
				catch (SocketException)
				{
				}
			}) { IsBackground = true }.Start();
		}

		public int Port { get; private set; }

		private static List<byte[]> ToChunks(string[] messages)
		{
			List<byte[]> chunks = new List<byte[]>();
			foreach (string message in messages)
			{
				chunks.Add(Encoding.UTF8.GetBytes(message + "\0"));
			}
			return chunks;
		}

		public void Dispose()
		{
			this.listener.Stop();
		}
	}
}
