using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Session;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Dispatcher;
using Wellezo.Casino.Utility;
using Wellezo.Poker;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Smartfox.States;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// PokerSession against the web back-end stand-in (server list) and the game-server stand-in, on loopback.
	/// </summary>
	[Collection("StandInPlayer")]
	public class PokerSessionTests : IDisposable
	{

		private readonly WebBackEnd web = new WebBackEnd();
		private readonly GameServer game = new GameServer(0, new Dictionary<string, string> { { "secure-1", "secret" } }, 0);
		private readonly PokerSession session;
		private readonly List<string> events = new List<string>();

		public PokerSessionTests()
		{
			StandInPlayer.Reset();
			new GameObject("Dispatcher").AddComponent<DispatcherBehavior>();
			web.AddSmartFoxServer("127.0.0.1:" + game.Port);
			HttpTests.PointClientAt(web);
			session = new PokerSession();
			session.GetServerListRequestSent += () => Note("server list sent");
			session.GetServerListRequestSucceeded += () => Note("server list received");
			session.GetServerListRequestFailed += error => Note("server list failed " + error);
			session.SmartfoxConnectionStarted += () => Note("connecting");
			session.SmartfoxLoginRequestSent += () => Note("login sent");
			session.loggedIn += () => Note("logged in");
			session.loginFailure += reason => Note("login failed");
			session.SmartfoxLogKo += message => Note("logKO " + message);
			session.SetSessionActivated();
		}

		public void Dispose()
		{
			session.Dispose();
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			web.Stop();
			game.Dispose();
		}

		private void Note(string what)
		{
			lock (events)
			{
				events.Add(what);
			}
		}

		private bool Noted(string what)
		{
			lock (events)
			{
				return events.Contains(what);
			}
		}


		private void LogInToLobby()
		{
			session.LogIn(new Login { zid = "guest-1", password = "pw" }, PokerSession.Zone);
			Assert.True(StandInPlayer.Run(() => Noted("logged in") || Noted("login failed"), 10f), "no login outcome");
		}

		[Fact]
		public void LogInFetchesTheServerListConnectsLogsInAndJoinsTheLobby()
		{
			LogInToLobby();

			Assert.Equal(new[] { "server list sent", "server list received", "connecting", "login sent", "logged in" }, events);
			Assert.Equal(1, session.currentServerId);
			Assert.True(session.isLoggedIn);
			Assert.IsType<LobbyState>(session.stateMachine.currentState);
			Assert.Contains(game.rooms.Find(r => r.isLobby).users, u => u.zid == "guest-1");
		}

		[Fact]
		public void JoinRoomWithStakesFindsATableAndEndsAtTheTable()
		{
			LogInToLobby();

			session.JoinRoom(9, 50, 100, "normal");

			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState, 10f), "not at a table");
			Room table = game.rooms.Find(r => r.id == 2);
			Assert.Contains(table.users, u => u.zid == "guest-1");
		}

		[Fact]
		public void NoTableForTheStakesReportsTheFailureAndReturnsToTheLobby()
		{
			LogInToLobby();
			string failure = null;
			session.stateMachine.globalEventHandler += (state, key, data) =>
			{
				if (key == PokerStateMachine.FindTableFailure)
				{
					failure = ((CheckableDictionary)data).GetValueOrDefault<string>(PokerRouter.FindTableFailureReasonKey);
				}
			};

			session.JoinRoom(9, 1, 2, "normal");

			Assert.True(StandInPlayer.Run(() => failure != null, 10f), "no failure reported");
			Assert.Equal(FindingTableState.ConnectionError, failure);
			Assert.IsType<LobbyState>(session.stateMachine.currentState);
		}

		[Fact]
		public void ARefusedLoginRaisesLogKoAndFailsWithoutJoiningTheLobby()
		{
			session.LogIn(new Login { zid = "secure-1", password = "wrong" }, PokerSession.Zone);

			Assert.True(StandInPlayer.Run(() => Noted("login failed"), 10f), "no login failure");
			Assert.Contains(events, e => e.StartsWith("logKO Wrong password."));
			Assert.False(session.isLoggedIn);
			Assert.Empty(game.rooms.Find(r => r.isLobby).users);
		}

		[Fact]
		public void AnEmptyServerListFailsTheLoginWithoutConnecting()
		{
			WebBackEnd empty = new WebBackEnd();
			empty.Start(HttpTests.FreePort());
			try
			{
				ServerConfig.activeServer = new HttpTests.LoopbackServer(empty.baseUrl);
				session.LogIn(new Login { zid = "guest-1", password = "pw" }, PokerSession.Zone);

				Assert.True(StandInPlayer.Run(() => Noted("login failed"), 10f), "no login failure");
				Assert.Equal(new[] { "server list sent", "server list received", "login failed" }, events);
				Assert.False(session.isConnected);
			}
			finally
			{
				empty.Stop();
			}
		}
	}
}
