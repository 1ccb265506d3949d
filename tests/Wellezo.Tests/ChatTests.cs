using System;
using System.Collections.Generic;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Chat;
using Wellezo.Casino.Config;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Profile;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Table chat: the UnifiedChat feature on the active session, two players at one table of the game-server stand-in.
	/// </summary>
	[Collection("StandInPlayer")]
	public class ChatTests : IDisposable
	{
		private const string MutedUsersKey = "SmartfoxChat_MutedUsers";

		private readonly GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
		private readonly SmartFoxTestSession first = new SmartFoxTestSession();
		private readonly SmartFoxTestSession second = new SmartFoxTestSession();
		private readonly List<MessageReceivedEventArgs> heard = new List<MessageReceivedEventArgs>();
		private SmartfoxChat chat;

		public ChatTests()
		{
			StandInPlayer.Reset();
			new CasinoApp();
			LocalStorage.instance.SetString(MutedUsersKey, string.Empty);
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			SitAtTable(first, "player-1");
			SitAtTable(second, "player-2");
			this.chat = LoadChat();
		}

		public void Dispose()
		{
			this.chat.Dispose();
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			first.Dispose();
			second.Dispose();
			game.Dispose();
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		private void SitAtTable(SmartFoxTestSession session, string zid)
		{
			bool loggedIn = false;
			session.loggedIn += () => loggedIn = true;
			session.Open(game.Port);
			Assert.True(StandInPlayer.Run(() => session.isConnected, 10f), "not connected");
			session.LogIn(new Login { zid = zid, password = "pw" }, "zone");
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "not logged in");
			session.SendMessage(new HyperJoin { room = 2 });
			Assert.True(StandInPlayer.Run(() => UserId(zid) != 0, 10f), "not at the table");
		}

		private int UserId(string zid)
		{
			lock (game.rooms)
			{
				ClientConnection user = game.rooms.Find(r => r.id == 2).users.Find(u => u.zid == zid);
				return user != null ? user.userId : 0;
			}
		}

		private SmartfoxChat LoadChat()
		{
			SmartfoxChat loaded = null;
			CasinoApp.Instance.features.Request<SmartfoxChat>(SmartfoxChat.Name, (feature, name, successful) => loaded = feature as SmartfoxChat, true);
			Assert.NotNull(loaded);
			loaded.messageReceived += args =>
			{
				lock (heard)
				{
					heard.Add(args);
				}
			};
			return loaded;
		}

		private bool Heard(string text, int sender)
		{
			lock (heard)
			{
				return heard.Exists(m => m.message == text && m.senderId == sender);
			}
		}

		private bool HeardText(string text)
		{
			lock (heard)
			{
				return heard.Exists(m => m.message == text);
			}
		}

		/// <summary>Sends as the given player through its own session, straight to QuickChat.</summary>
		private void Say(SmartFoxTestSession session, string text)
		{
			session.SendMessage(new SendChat(new string[] { text, null }));
		}

		[Fact]
		public void AMessageSentAtTheTableReachesTheOtherSeatWithItsSender()
		{
			List<QuickChatMessage> atSecondSeat = new List<QuickChatMessage>();
			second.AddResponseHandler(QuickChatMessage.Command, (key, packet) => { lock (atSecondSeat) atSecondSeat.Add((QuickChatMessage)packet); });
			SmartfoxConnectionManager.Instance.SetActiveSession(first);

			chat.SendMessage(new ChatMessage("hello table"));

			Assert.True(StandInPlayer.Run(() => { lock (atSecondSeat) return atSecondSeat.Count > 0; }, 10f), "the other seat heard nothing");
			Assert.Equal("hello table", atSecondSeat[0].Values[0]);
			Assert.Equal(UserId("player-1"), atSecondSeat[0].SenderId);
			Assert.True(StandInPlayer.Run(() => Heard("hello table", UserId("player-1")), 10f), "the sender did not hear its own message");
		}

		[Fact]
		public void AMessageFromAnotherPlayerReachesTheListenerAsPublicChat()
		{
			SmartfoxConnectionManager.Instance.SetActiveSession(second);

			Say(first, "hi from one");

			Assert.True(StandInPlayer.Run(() => Heard("hi from one", UserId("player-1")), 10f), "not heard");
			Assert.Equal(ChatMessage.MessageType.Public, heard[0].messageType);
		}

		[Fact]
		public void AMutedPlayerIsNotHeardUntilUnmutedAndTheMuteSurvivesARestart()
		{
			SmartfoxConnectionManager.Instance.SetActiveSession(second);
			string muted = UserId("player-1").ToString();
			chat.MuteUser(muted);

			Say(first, "muted words");
			Say(second, "marker");
			Assert.True(StandInPlayer.Run(() => HeardText("marker"), 10f), "marker not heard");
			Assert.False(HeardText("muted words"));

			chat.Dispose();
			chat = LoadChat();
			Say(first, "still muted");
			Say(second, "marker 2");
			Assert.True(StandInPlayer.Run(() => HeardText("marker 2"), 10f), "second marker not heard");
			Assert.False(HeardText("still muted"));

			chat.UnmuteUser(muted);
			Say(first, "heard again");
			Assert.True(StandInPlayer.Run(() => HeardText("heard again"), 10f), "unmuted player not heard");
			Assert.Equal(string.Empty, LocalStorage.instance.GetString(MutedUsersKey, null));
		}

		[Fact]
		public void ThePlayerProfilesMuteToggleMutesThatPlayersChat()
		{
			SmartfoxConnectionManager.Instance.SetActiveSession(second);
			GameObject profile = new GameObject("MuteToggle");
			UIToggle toggle = profile.AddComponent<UIToggle>();
			MuteToggle mute = profile.AddComponent<MuteToggle>();
			toggle.onChange.Add(new EventDelegate(mute.OnToggleChanged));
			CheckableDictionary player = new CheckableDictionary();
			player["zid"] = (long)UserId("player-1");
			mute.UpdateFromDictionary(player);
			mute.OnToggleChanged(); // the toggle's own first notice, as it starts

			profile.SendMessage("OnClick");
			Say(first, "muted words");
			Say(second, "marker");
			Assert.True(StandInPlayer.Run(() => HeardText("marker"), 10f), "marker not heard");
			Assert.False(HeardText("muted words"));

			profile.SendMessage("OnClick");
			Say(first, "heard again");
			Assert.True(StandInPlayer.Run(() => HeardText("heard again"), 10f), "unmuted player not heard");
		}

		[Fact]
		public void AnEmptyOrInvalidMessageIsNotSent()
		{
			SmartfoxConnectionManager.Instance.SetActiveSession(first);

			chat.SendMessage(new ChatMessage(""));
			chat.SendMessage(new ChatMessage("   "));
			chat.SendMessage(new ChatMessage(ChatMessage.MessageType.Private, "to nobody"));
			chat.SendMessage(new ChatMessage("valid"));

			Assert.True(StandInPlayer.Run(() => HeardText("valid"), 10f), "the valid message was not sent");
			lock (heard)
			{
				Assert.Single(heard);
			}
		}
	}
}
