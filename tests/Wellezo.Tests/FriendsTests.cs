using System;
using System.Collections.Generic;
using GameServerStandIn;
using PresenceServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Platform.Zoom.Packets.Response;
using Wellezo.Casino.Session;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Zoom;
using Wellezo.Poker;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Features.Zoom;
using Wellezo.Poker.Table;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Friends and presence as the lobby's friend list runs them: the app logs in as the first guest (zid 10001)
	/// against the web, game and presence stand-ins; its friends 10002 and 10003 come and go through ZoomSessions
	/// of their own, logged in with the hash the presence stand-in checks.
	/// </summary>
	[Collection("StandInPlayer")]
	public partial class FriendsTests : IDisposable
	{
		private readonly WebBackEnd web = new WebBackEnd();
		private readonly GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
		private readonly PresenceServer presence = new PresenceServer(0);
		private readonly List<ZoomSession> friends = new List<ZoomSession>();
		private readonly List<string> logged = new List<string>();

		public FriendsTests()
		{
			StandInPlayer.Reset();
			CasinoApp.Release();
			PlayerPrefs.DeleteAll();
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			web.AddSmartFoxServer("127.0.0.1:" + game.Port);
			web.zoomServer = "127.0.0.1:" + presence.Port;
			web.AddFriends("10001:10002");
			web.AddFriends("10001:10003");
			web.Start(HttpTests.FreePort());
			SessionHelper.instance = null;
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			WWWBehavior www = WWWBehavior.Instance;
			LoginFlowTests.PointTheServerListAtTheWebBackEnd(web);
			Application.logMessageReceived += this.Log;
			presence.Log += text => this.Log(text, null, LogType.Log);
		}

		public void Dispose()
		{
			ClosePopups();
			Application.logMessageReceived -= this.Log;
			friends.ForEach(f => f.Dispose());
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			CasinoApp.Release();
			StandInPlayer.Reset();
			PlayerPrefs.DeleteAll();
			web.Stop();
			game.Dispose();
			presence.Dispose();
		}

		private void Log(string text, string stack, LogType type)
		{
			lock (logged) logged.Add(text);
		}

		private bool Logged(string text, int times = 1)
		{
			lock (logged) return logged.FindAll(l => l.Contains(text)).Count >= times;
		}

		/// <summary>The host's start and the Login screen's guest button, then the lobby's friend list.</summary>
		private FriendPresenceFeature OpenTheFriendListAsTheFirstGuest()
		{
			List<string> screens = new List<string>();
			Host.Program.StartScene();
			ScreenManager.Instance.onScreenTransition += (from, to) => screens.Add(to);
			Assert.True(StandInPlayer.Run(() => screens.Contains("LoginScreen"), 10f), "no login screen");
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			PokerRouter.Instance.BeginAuthFlow();
			Assert.True(StandInPlayer.Run(() => screens.Contains("LobbyScreen"), 10f), "the lobby was not reached");
			Assert.Equal("10001", CasinoApp.Instance.user.userData.zid);
			// The levers as the server sends them (strings).
			CasinoApp.Instance.levers.Set(ZoomFeature.MaxConnectionAttemptsLever, "2");
			CasinoApp.Instance.levers.Set(ZoomFeature.DelayInMillisecondsLever, "100");
			FriendPresenceFeature feature = null;
			CasinoApp.Instance.features.GetFeatureSafe<FriendPresenceFeature>((f, name, ok) => feature = ok ? (FriendPresenceFeature)f : null);
			Assert.True(StandInPlayer.Run(() => feature != null && Logged("logged in '10001'"), 10f), "no presence link");
			return feature;
		}

		/// <summary>A friend's own link: logged in to the presence stand-in with the friends given.</summary>
		private ZoomSession FriendComesOnline(string zid, params string[] itsFriends)
		{
			ZoomSession session = new ZoomSession();
			friends.Add(session);
			session.connected += () =>
			{
				string timestamp = "1700000000";
				ZoomRequestPacket login = new ZoomRequestPacket(PokerZoomFeature.LoginRequest);
				login.parameters["zid"] = zid;
				login.parameters["name"] = "Friend " + zid;
				login.parameters["hash"] = PresenceServer.Hash(zid, timestamp);
				login.parameters["timestamp"] = timestamp;
				login.parameters["friends"] = new List<string>(itsFriends);
				session.SendMessage(login);
			};
			session.Connect("127.0.0.1", presence.Port);
			return session;
		}

		/// <summary>Friend 10002 comes online and the first guest's friend list shows it.</summary>
		private ZoomSession FriendOnline(FriendPresenceFeature feature)
		{
			ZoomSession friend = FriendComesOnline("10002", "10001");
			Assert.True(StandInPlayer.Run(() => PresenceOf(feature, "10002") != null, 10f), "not online");
			return friend;
		}

		private static void SitAt(ZoomSession friend, int roomId)
		{
			ZoomRequestPacket update = new ZoomRequestPacket(PokerZoomFeature.UpdateRequest);
			update.parameters["serverId"] = 1;
			update.parameters["roomId"] = roomId;
			update.parameters["roomDescription"] = "Normal";
			update.parameters["roomStakes"] = "50/100";
			friend.SendMessage(update);
		}

		private static ZoomDataTransferObject PresenceOf(FriendPresenceFeature feature, string zid)
		{
			FriendContainer friend = feature.friends.Find(f => f.zid.stringValue == zid);
			return friend == null ? null : friend.zoomFriendData;
		}

		[Fact]
		public void TheFriendListLoadsFromTheWebBackEndAndSortsTheFriendsOnlineFirst()
		{
			FriendPresenceFeature feature = OpenTheFriendListAsTheFirstGuest();
			FriendListFeature friendList = null;
			FriendListFeature.GetSafe((f, name, ok) => friendList = ok ? (FriendListFeature)f : null);
			Assert.True(StandInPlayer.Run(() => friendList != null, 10f), "no friend list");
			Assert.Equal(new[] { "10002", "10003" }, friendList.GetFriends().ConvertAll(f => f.zid.stringValue).ToArray());
			Assert.Equal("Player", friendList.GetFriend("10003").baseFriendData.firstName);

			FriendComesOnline("10003", "10001");

			Assert.True(StandInPlayer.Run(() => Logged("[FriendPresence] friend 10003 is online"), 10f), "no presence of 10003");
			Assert.Equal(new[] { "10003", "10002" }, feature.friends.ConvertAll(f => f.zid.stringValue).ToArray());
			Assert.Equal(1, feature.onlineFriendCount);
		}

		[Fact]
		public void AFriendWhoLogsInAndSitsAtATableIsShownThereThenOfflineWhenGone()
		{
			FriendPresenceFeature feature = OpenTheFriendListAsTheFirstGuest();
			ZoomSession friend = FriendComesOnline("10002", "10001");
			Assert.True(StandInPlayer.Run(() => Logged("[FriendPresence] friend 10002 is online in the lobby"), 10f), "not online");

			SitAt(friend, 2);

			Assert.True(StandInPlayer.Run(() => Logged("[FriendPresence] friend 10002 is online at table 2 (Normal 50/100) on server 1"), 10f), "not at the table");
			ZoomDataTransferObject seen = PresenceOf(feature, "10002");
			Assert.Equal("Friend", seen.firstName);
			Assert.Equal(2, seen.roomId);

			friend.Dispose();

			Assert.True(StandInPlayer.Run(() => Logged("[FriendPresence] friend 10002 is offline"), 10f), "not offline");
			Assert.False(seen.isOnline);
		}

		[Fact]
		public void AnInvitationReachesTheFriendAndJoiningOneTakesTheUserToTheFriendsTable()
		{
			FriendPresenceFeature feature = OpenTheFriendListAsTheFirstGuest();
			IZoomPacket received = null;
			ZoomSession friend = FriendOnline(feature);
			friend.AddResponseHandler(TableInvitation.Command, (key, packet) => received = packet);

			feature.InviteFriend("10002");

			Assert.True(StandInPlayer.Run(() => received != null, 10f), "the friend got no invitation");
			Assert.Equal("10001_10002", ((TableInvitation)received).snUid);
			Assert.Equal(TableInvitation.TableInviteMessage, ((TableInvitation)received).message);

			ZoomDataTransferObject invitedBy = null;
			feature.onInvitationReceived += zoomData => invitedBy = zoomData;
			SitAt(friend, 3);
			ZoomRequestPacket invite = new ZoomRequestPacket(FriendPresenceFeature.InviteRequest);
			invite.parameters["snUid"] = "10001";
			invite.parameters["message"] = TableInvitation.TableInviteMessage;
			friend.SendMessage(invite);
			Assert.True(StandInPlayer.Run(() => invitedBy != null, 10f), "no invitation");

			feature.JoinFriend(invitedBy.snUid);

			Room table = game.rooms.Find(r => r.id == 3);
			Assert.True(StandInPlayer.Run(() => { lock (table.users) return table.users.Exists(u => u.zid == "10001"); }, 10f), "not at the friend's table");
			PokerTableFeature tableFeature = null;
			Assert.True(StandInPlayer.Run(() => (tableFeature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>()) != null
				&& tableFeature.tableStateMachine != null, 10f), "no table set up");
			StandInPlayer.Run(null, 0.5f);
		}

		[Fact]
		public void TheLinkReconnectsAfterADropAndGivesUpPastTheLeversAttemptLimit()
		{
			OpenTheFriendListAsTheFirstGuest();

			presence.Drop("10001");

			Assert.True(StandInPlayer.Run(() => Logged("[Zoom] reconnecting, attempt 1 of 2"), 10f), "no reconnect");
			PokerZoomFeature zoom = CasinoApp.Instance.features.GetFeature<PokerZoomFeature>();
			Assert.True(StandInPlayer.Run(() => zoom.zoomSession.isConnected && Logged("logged in '10001'", 2), 10f), "not connected again");

			presence.Dispose();

			Assert.True(StandInPlayer.Run(() => Logged("[Zoom] giving up after 2 attempts to reconnect"), 10f), "did not give up");
			Assert.True(Logged("[Zoom] reconnecting, attempt 2 of 2"));
			Assert.False(Logged("attempt 3"));
			Assert.True(StandInPlayer.Run(() => !zoom.zoomSession.isConnected, 5f), "still connected");
		}
	}
}
