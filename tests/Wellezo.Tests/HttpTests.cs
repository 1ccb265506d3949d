using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Session;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// EP and Ajax requests through the request manager and WWWBehavior against the web back-end stand-in on loopback.
	/// </summary>
	[Collection("StandInPlayer")]
	public class HttpTests : IDisposable
	{
		private class TestEPRequest : EPRequest
		{
			public TestEPRequest(string command) : base(command) { }
		}

		internal class TestAjaxRequest : AjaxRequest
		{
			public TestAjaxRequest(string action) : base(action) { }
			public TestAjaxRequest(string action, string ajaxPath) : base(action, ajaxPath) { }
		}

		internal class LoopbackServer : ServerConfig.Server
		{
			public LoopbackServer(string baseUrl) : base("loopback", baseUrl, "/poker/pokerkit/api/", baseUrl, "/images/", baseUrl + "/gameUnavailable") { }
		}

		/// <summary>Notes the order in which the manager hands requests to WWWBehavior.</summary>
		private class RecordingDispatcher : IRequestDispatcher
		{
			public readonly List<ServerRequest> sent = new List<ServerRequest>();
			public IRequestDispatcher inner;

			public void SendRequest(ServerRequest request, ServerRequestResponseHandler callback)
			{
				sent.Add(request);
				inner.SendRequest(request, callback);
			}
		}

		private readonly WebBackEnd server = new WebBackEnd();
		private readonly WWWBehavior www;

		public HttpTests()
		{
			StandInPlayer.Reset();
			server.AddSmartFoxServer("127.0.0.1:9339");
			server.levers["table.maxSeats"] = "9";
			www = PointClientAt(server);
		}

		public void Dispose()
		{
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			server.Stop();
		}

		/// <summary>Starts the web stand-in on a free loopback port and points the client's requests at it.</summary>
		internal static WWWBehavior PointClientAt(WebBackEnd web)
		{
			web.Start(FreePort());
			ServerConfig.activeServer = new LoopbackServer(web.baseUrl);
			SessionHelper.instance = null;
			ServerRequestManager.Instance.ShutDownRequests();
			return WWWBehavior.Instance;
		}

		internal static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		[Fact]
		public void EPRequestSentThroughTheManagerHandsItsParsedResponseToTheHandler()
		{
			EPResponse received = null;
			new TestEPRequest("getSfxServers").Send(null, r => received = r, r => Assert.Fail("failed: " + r.errorCode));

			Assert.True(StandInPlayer.Run(() => received != null, 10f));
			Assert.Equal(0, received.errorCode);
			CheckableDictionary first = received.payload.GetChecked<CheckableDictionary>("sfxlist", null).GetChecked<CheckableDictionary>("1", null);
			Assert.Equal("127.0.0.1", first.GetChecked<string>("sfx", null));
			Assert.Equal(9339, first.GetChecked<int>("port", 0));
		}

		[Fact]
		public void AjaxRequestReturnsSuccessCodeAndData()
		{
			SessionHelper.instance = new SessionHelper { internalSessionToken = "session-1" };
			AjaxResponse received = null;
			new TestAjaxRequest("getLevers").Send(null, r => received = r, r => Assert.Fail("failed: " + r.code + " " + r.message));

			Assert.True(StandInPlayer.Run(() => received != null, 10f));
			Assert.True(received.success);
			Assert.Equal(0, received.responseData.GetChecked<int>("code", -1));
			Assert.Equal("9", received.responseData.GetChecked<CheckableDictionary>("featureLevers", null).GetChecked<string>("table.maxSeats", null));
		}

		[Fact]
		public void FailuresReachTheFailurePath()
		{
			AjaxResponse unreachable = null, forbidden = null, notJson = null;
			EPResponse epError = null, epNotJson = null;
			List<string> logged = new List<string>();
			Application.LogCallback log = (text, stack, type) => { lock (logged) logged.Add(text); };
			Application.logMessageReceived += log;
			try
			{
				// An HTTP error: nothing listens at the server's address.
				ServerConfig.activeServer = new LoopbackServer("http://127.0.0.1:" + FreePort());
				new TestAjaxRequest("getLevers").Send(null, r => Assert.Fail("unreachable succeeded"), r => unreachable = r);
				ServerConfig.activeServer = new LoopbackServer(server.baseUrl);
				// A 403: no session; once to the caller, once to the request's own failure handler.
				new TestAjaxRequest("getLevers").Send(null, r => Assert.Fail("403 succeeded"), r => forbidden = r);
				new TestAjaxRequest("getLevers").Send();
				// An EP error code: a command the back end doesn't know.
				new TestEPRequest("noSuchCommand").Send(null, r => Assert.Fail("EP error succeeded"), r => epError = r);
				// A body that isn't JSON: a path the back end doesn't serve.
				new TestAjaxRequest("getLevers", "/no/such/path/").Send(null, r => Assert.Fail("404 succeeded"), r => notJson = r);
				ServerConfig.activeServer = new LoopbackServer(server.baseUrl + "/no/such/path");
				new TestEPRequest("getSfxServers").Send(null, r => Assert.Fail("EP 404 succeeded"), r => epNotJson = r);
				ServerConfig.activeServer = new LoopbackServer(server.baseUrl);

				Assert.True(StandInPlayer.Run(() => unreachable != null && forbidden != null && epError != null && notJson != null && epNotJson != null
					&& logged.Exists(l => l.Contains("Code: 403 Forbidden")), 10f));
			}
			finally
			{
				Application.logMessageReceived -= log;
			}
			Assert.False(unreachable.success);
			Assert.False(forbidden.success);
			Assert.Equal(403, forbidden.code);
			Assert.Equal("getLevers", forbidden.action);
			Assert.Equal((int)EPErrorCode.InvalidCommand, epError.errorCode);
			Assert.Equal((int)EPErrorCode.GenericFailure, epNotJson.errorCode);
			Assert.Equal(-24, notJson.code);
			Assert.StartsWith("Not Found", notJson.message);
		}

		[Fact]
		public void GameUnavailableCheckReportsWhatTheServerSays()
		{
			GameUnavailableChecker checker = GameUnavailableChecker.Instance;
			int available = 0;
			string[] unavailable = null;
			checker.onGameUnavailableNotRequired += () => available++;
			checker.onGameUnavailableRequired += (title, body) => unavailable = new[] { title, body };

			checker.Check();
			Assert.True(StandInPlayer.Run(() => available == 1, 10f));
			server.gameUnavailableMessage = new[] { "Closed", "Back soon" };
			checker.Check();
			Assert.True(StandInPlayer.Run(() => unavailable != null, 10f));

			Assert.Equal(new[] { "Closed", "Back soon" }, unavailable);
			Assert.Equal(1, available);
			GameUnavailableChecker.ReleaseInstance();
		}

		[Fact]
		public void RequestsAreSentInPriorityOrder()
		{
			RecordingDispatcher recorder = new RecordingDispatcher { inner = www };
			ServerRequestManager.Instance.SetRequestDispatcher(recorder);
			List<ServerRequest> answered = new List<ServerRequest>();
			TestEPRequest low = new TestEPRequest("getSfxServers");
			TestEPRequest medium = new TestEPRequest("getSfxServers");
			TestEPRequest high = new TestEPRequest("getSfxServers");
			low.Send(null, r => answered.Add(low), null, ServerRequestPriority.Low);
			medium.Send(null, r => answered.Add(medium), null);
			high.Send(null, r => answered.Add(high), null, ServerRequest.InitPriority);

			Assert.True(StandInPlayer.Run(() => answered.Count == 3, 10f));
			Assert.Equal(new ServerRequest[] { high, medium, low }, recorder.sent);
		}
	}
}
