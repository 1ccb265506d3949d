using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServerStandIn;
using LitJson;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using ClientHeartbeatRequest = Wellezo.Casino.Platform.SmartFox.Packets.Request.ClientHeartbeat;
using ClientHeartbeat = Wellezo.Casino.Platform.SmartFox.Packets.Response.ClientHeartbeat;
using CasinoRoomList = Wellezo.Casino.Platform.SmartFox.Packets.Response.CasinoRoomList;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity.Dispatcher;
using UnityEngine;
using Xunit;

namespace Wellezo.Tests
{
	[Collection("StandInPlayer")]
	public class SmartFoxTests : IDisposable
	{
		private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

		/// <summary>
		/// The sessions route their packets on the main thread, through the scene's dispatcher.
		/// </summary>
		public SmartFoxTests()
		{
			StandInPlayer.Reset();
			new GameObject("Dispatcher").AddComponent<DispatcherBehavior>();
		}

		public void Dispose()
		{
			StandInPlayer.Reset();
		}

		/// <summary>
		/// Runs the player's frames until the event is set.
		/// </summary>
		private static bool Arrives(ManualResetEventSlim e, TimeSpan limit)
		{
			return StandInPlayer.Run(() => e.IsSet, (float)limit.TotalSeconds);
		}

		private static GameServer StartServer(double heartbeatSeconds = 0)
		{
			return new GameServer(0, new Dictionary<string, string> { { "alice", "secret" } }, heartbeatSeconds);
		}

		/// <summary>
		/// Connects and logs in; returns once logged in.
		/// </summary>
		private static SmartFoxTestSession LogIn(GameServer server, string zid, string password, Action<SmartFoxTestSession> beforeConnect = null)
		{
			SmartFoxTestSession session = new SmartFoxTestSession();
			ManualResetEventSlim loggedIn = new ManualResetEventSlim();
			session.connected += () => session.LogIn(new Login { zid = zid, password = password }, "TexasHoldemUp");
			session.loggedIn += loggedIn.Set;
			if (beforeConnect != null)
			{
				beforeConnect(session);
			}
			session.Open(server.Port);
			Assert.True(Arrives(loggedIn, Wait), "not logged in");
			return session;
		}

		[Fact]
		public void LogInWithTheRightPasswordRaisesLoggedIn()
		{
			using (GameServer server = StartServer())
			using (SmartFoxTestSession session = LogIn(server, "alice", "secret"))
			{
				Assert.True(session.isConnected);
				Assert.True(session.isLoggedIn);
			}
		}

		[Fact]
		public void WrongPasswordRaisesLoginFailedWithTheReason()
		{
			using (GameServer server = StartServer())
			using (SmartFoxTestSession session = new SmartFoxTestSession())
			{
				string reason = null;
				ManualResetEventSlim failed = new ManualResetEventSlim();
				session.connected += () => session.LogIn(new Login { zid = "alice", password = "wrong" }, "TexasHoldemUp");
				session.loginFailure += r => { reason = r; failed.Set(); };
				session.Open(server.Port);

				Assert.True(Arrives(failed, Wait));
				Assert.StartsWith("Wrong password.", reason);
				Assert.False(session.isLoggedIn);
			}
		}

		[Fact]
		public void JoiningARoomGetsJoinOkAndAnUnknownRoomJoinKo()
		{
			using (GameServer server = StartServer())
			using (SmartFoxTestSession session = LogIn(server, "erin", "any"))
			{
				JoinOk joined = null;
				JoinKo refused = null;
				ManualResetEventSlim answered = new ManualResetEventSlim();
				session.AddResponseHandler(JoinOk.Command, (key, packet) => { joined = (JoinOk)packet; answered.Set(); });
				session.AddResponseHandler(JoinKo.Command, (key, packet) => { refused = (JoinKo)packet; answered.Set(); });

				session.SendMessage(new SuperJoin { roomId = 1, roomToJoin = 2 });
				Assert.True(Arrives(answered, Wait));
				Assert.Equal(9, joined.maxPlayers);
				Assert.Equal(100, joined.bigBlind);
				Assert.Equal(1, joined.numberOfPlayers);
				Assert.Equal(1, joined.rawUserList.Count);

				answered.Reset();
				session.SendMessage(new SuperJoin { roomId = 1, roomToJoin = 99 });
				Assert.True(Arrives(answered, Wait));
				Assert.Equal("Room not found", refused.errorMessage);
			}
		}

		[Fact]
		public void RequestsBecomeTheTextTheServerReads()
		{
			Assert.Equal("<msg t='sys'><body action='versionCheck' r='0'><ver v='7' /></body></msg>",
				new VersionCheck { versionNumber = 7 }.GetTextMessage());

			Assert.Equal("<msg t='xt'><body action='xtReq' r='1'><![CDATA[<dataObj><var n='commandName' t='s'>superJoin</var><var n='roomToJoin' t='n'>2</var><var n='shouldReturnRoomList' t='b'>1</var></dataObj>]]></body></msg>",
				new SuperJoin { roomId = 1, roomToJoin = 2, shouldReturnRoomList = true }.GetTextMessage());

			JsonData json = JsonMapper.ToObject(new ClientHeartbeatRequest(5, 30, 1000, 4, true).GetTextMessage());
			Assert.Equal("xt", (string)json["t"]);
			Assert.Equal("gameRoom", (string)json["b"]["x"]);
			Assert.Equal(4, (int)json["b"]["r"]);
			Assert.Equal("hb", (string)json["b"]["o"]["commandName"]);
			Assert.Equal(5, (int)json["b"]["o"]["id"]);
			Assert.Equal(30, (int)json["b"]["o"]["ping"]);
		}

		[Fact]
		public void HandlersRunOnTheMainThreadAndWhatThrowsIsLoggedWhileTheNextPacketsAreStillRouted()
		{
			using (ScriptedServer server = new ScriptedServer("%xt%dealHoles%7%3%%%%%%%", "%xt%dealHoles%7%3%14%2%10%1%0%3%4%", "%xt%noSuchCommand%1%x%"))
			using (SmartFoxTestSession session = new SmartFoxTestSession())
			{
				List<int> threads = new List<int>();
				List<string> errors = new List<string>();
				ManualResetEventSlim last = new ManualResetEventSlim();
				Application.LogCallback log = (text, trace, type) => { if (type == LogType.Error) lock (errors) errors.Add(text); };
				session.AddResponseHandler(DealHoleCards.Command, (key, packet) => { threads.Add(Thread.CurrentThread.ManagedThreadId); throw new FormatException("no cards"); });
				session.AddResponseHandler("noSuchCommand", (key, packet) => { threads.Add(Thread.CurrentThread.ManagedThreadId); last.Set(); });
				Application.logMessageReceived += log;
				try
				{
					session.Open(server.Port);
					Assert.True(Arrives(last, Wait));
				}
				finally
				{
					Application.logMessageReceived -= log;
				}

				Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.ManagedThreadId }, threads);
				Assert.Contains(errors, e => e.Contains("[Smartfox]") && e.Contains("FormatException"));
				Assert.Contains(errors, e => e.Contains("dealHoles") && e.Contains("no cards"));
			}
		}

		[Fact]
		public void EachInboundKindIsParsedAndRoutedByItsCommandKey()
		{
			using (ScriptedServer server = new ScriptedServer(
				"<msg t='sys'><body action='rmList' r='0'><rmList><rm id='7' priv='0' temp='0' game='1' ucnt='2' scnt='0' maxu='9' maxs='0' lmb='0'><n><![CDATA[Table 7]]></n></rm></rmList></body></msg>",
				"%xt%dealHoles%7%3%14%2%10%1%0%3%4%",
				"{\"t\":\"xt\",\"b\":{\"r\":1,\"o\":{\"commandName\":\"RoomList\",\"rooms\":[{\"id\":4,\"gameType\":\"slots\",\"theme\":\"gold\"}]}}}",
				"%xt%clientHeartbeat%1%{\"id\":1}%",
				"%xt%noSuchCommand%1%x%"))
			using (SmartFoxTestSession session = new SmartFoxTestSession())
			{
				ConcurrentDictionary<string, ISmartFoxPacket> routed = new ConcurrentDictionary<string, ISmartFoxPacket>();
				List<string> global = new List<string>();
				ManualResetEventSlim last = new ManualResetEventSlim();
				session.AddResponseHandler(new[] { RoomList.Command, DealHoleCards.Command, CasinoRoomList.Command, ClientHeartbeat.Command }, (key, packet) => routed[key] = packet);
				session.AddGlobalResponseHandler((key, packet) =>
				{
					lock (global)
					{
						global.Add(key);
					}
					if (key == "noSuchCommand")
					{
						last.Set();
					}
				});
				session.Open(server.Port);
				Assert.True(Arrives(last, Wait));

				RoomList rooms = (RoomList)routed[RoomList.Command];
				Assert.Equal(7, rooms.roomId);
				Assert.True(rooms.isGameRoom);
				Assert.Equal("Table 7", rooms.roomName);

				DealHoleCards deal = (DealHoleCards)routed[DealHoleCards.Command];
				Assert.Equal(3, deal.seatNumber);
				Assert.Equal(Card.Rank.Ace, deal.holeCards[0].rank);
				Assert.Equal(Card.Suit.Spades, deal.holeCards[0].suit);
				Assert.Equal(Card.Rank.Ten, deal.holeCards[1].rank);
				Assert.Equal(0, deal.smallBlindSeatNumber);
				Assert.Equal(new List<int> { 3, 4 }, deal.seatsDealt);

				CasinoRoom room = Assert.Single(((CasinoRoomList)routed[CasinoRoomList.Command]).rooms);
				Assert.Equal(4, room.id);
				Assert.Equal("gold", room.theme);

				Assert.False(routed.ContainsKey(ClientHeartbeat.Command));
				Assert.Equal(new[] { RoomList.Command, DealHoleCards.Command, CasinoRoomList.Command, "noSuchCommand" }, global);
			}
		}

		[Fact]
		public void MessagesSplitAcrossReadsOrSharingOneAreEachParsedWhole()
		{
			byte[] first = Encoding.UTF8.GetBytes("<msg t='sys'><body action='joinKO' r='-1'><error msg='Table \u00e9t\u00e9 full' /></body></msg>\0%xt%sitTaken%1%");
			byte[] rest = Encoding.UTF8.GetBytes("4%\0");
			int split = Array.IndexOf(first, (byte)0xC3) + 1;
			List<byte[]> chunks = new List<byte[]> { first.Take(split).ToArray(), first.Skip(split).ToArray(), rest };
			using (ScriptedServer server = new ScriptedServer(chunks))
			using (SmartFoxTestSession session = new SmartFoxTestSession())
			{
				List<ISmartFoxPacket> packets = new List<ISmartFoxPacket>();
				ManualResetEventSlim both = new ManualResetEventSlim();
				session.AddGlobalResponseHandler((key, packet) =>
				{
					packets.Add(packet);
					if (packets.Count == 2)
					{
						both.Set();
					}
				});
				session.Open(server.Port);

				Assert.True(Arrives(both, Wait));
				Assert.Equal("Table \u00e9t\u00e9 full", ((JoinKo)packets[0]).errorMessage);
				Assert.Equal(4, ((SitTaken)packets[1]).seatNumber);
			}
		}

		[Fact]
		public void ConnectingToAClosedPortRaisesDisconnectedAsFailedToConnect()
		{
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			using (SmartFoxTestSession session = new SmartFoxTestSession())
			{
				ManualResetEventSlim disconnected = new ManualResetEventSlim();
				DisconnectReason reason = DisconnectReason.Client_Disposed;
				session.disconnected += (r, e) => { reason = r; disconnected.Set(); };
				session.Open(port);

				Assert.True(Arrives(disconnected, Wait));
				Assert.Equal(DisconnectReason.Client_FailedToConnect, reason);
				Assert.False(session.isConnected);
			}
		}

		[Fact]
		public void ServerHeartbeatsAreAnswered()
		{
			using (GameServer server = StartServer(0.2))
			{
				ManualResetEventSlim answered = new ManualResetEventSlim();
				server.Log += line =>
				{
					if (line.StartsWith("heartbeat ") && line.Contains(" answered"))
					{
						answered.Set();
					}
				};
				using (SmartFoxTestSession session = LogIn(server, "bob", "any", s => s.UseHeartbeat(new ServerHeartbeatController(s))))
				{
					Assert.True(Arrives(answered, Wait));
				}
			}
		}

		[Fact]
		public void SilencePastTheLimitTimesOutAndDisconnects()
		{
			using (GameServer server = StartServer())
			{
				ManualResetEventSlim timedOut = new ManualResetEventSlim();
				ManualResetEventSlim disconnected = new ManualResetEventSlim();
				DisconnectReason reason = DisconnectReason.Client_Disposed;
				using (SmartFoxTestSession session = LogIn(server, "carol", "any", s =>
				{
					s.UseHeartbeat(new ServerHeartbeatController(s, 0.5));
					s.connectionTimedOut += resuming => timedOut.Set();
					s.disconnected += (r, e) => { reason = r; disconnected.Set(); };
				}))
				{
					Assert.True(Arrives(timedOut, TimeSpan.FromSeconds(15)));
					Assert.True(Arrives(disconnected, Wait));
					Assert.Equal(DisconnectReason.Client_TimeOutChecker_Alert, reason);
					Assert.False(session.isConnected);
				}
			}
		}

		[Fact]
		public void LogOutRaisesLoggedOutAndADroppedSocketRaisesDisconnected()
		{
			GameServer server = StartServer();
			using (SmartFoxTestSession session = LogIn(server, "dave", "any"))
			{
				ManualResetEventSlim loggedOut = new ManualResetEventSlim();
				ManualResetEventSlim disconnected = new ManualResetEventSlim();
				DisconnectReason reason = DisconnectReason.Client_Disposed;
				session.loggedOut += loggedOut.Set;
				session.disconnected += (r, e) => { reason = r; disconnected.Set(); };

				session.LogOut();
				Assert.True(Arrives(loggedOut, Wait));
				Assert.False(session.isLoggedIn);

				server.Dispose();
				Assert.True(Arrives(disconnected, Wait));
				Assert.Equal(DisconnectReason.Client_SocketError, reason);
			}
		}
	}
}
