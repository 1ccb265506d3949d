using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Platform.Zoom.Packets.Response;
using Wellezo.Casino.PrivateChat;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.UI.SocialHub;
using Wellezo.Poker.Unity.FriendPresence;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The social hub's friend list (FriendPresenceDataSource) and private chat over the presence stand-in, the chat
	/// window as the host builds it (Host.PrivateChat).
	/// </summary>
	public partial class FriendsTests
	{
		private static CheckableDictionary Row(FriendPresenceDataSource view, string zid)
		{
			for (int i = 0; i < view.GetCellCount(); i++)
			{
				if (view.GetTableCellDataAtIndex(i).GetValue<string>(FriendPresenceDataSource.ZidKey) == zid)
				{
					return view.GetTableCellDataAtIndex(i);
				}
			}
			return null;
		}

		/// <summary>The friend's status in the list, as the table view asks for the rows each frame.</summary>
		private static string StatusOf(FriendPresenceDataSource view, string zid)
		{
			view.refreshData();
			CheckableDictionary row = Row(view, zid);
			return row == null ? null : row.GetValue<string>(FriendPresenceDataSource.PlayerStatusKey);
		}

		[Fact]
		public void TheFriendListShowsWhereEachFriendIsAndTheUnreadPrivateMessagesOfAFriend()
		{
			OpenTheFriendListAsTheFirstGuest();
			PrivateChatFeature chat = null;
			CasinoApp.Instance.features.GetFeatureSafe<PrivateChatFeature>((f, name, ok) => chat = ok ? (PrivateChatFeature)f : null);
			Assert.True(StandInPlayer.Run(() => chat != null, 10f), "no private chat");
			FriendPresenceDataSource view = new GameObject("FriendPresenceList").AddComponent<FriendPresenceDataSource>();
			try
			{
				ZoomSession friend = FriendComesOnline("10002", "10001");
				IZoomPacket received = null;
				friend.AddResponseHandler(TableInvitation.Command, (key, packet) => received = packet);

				Assert.True(StandInPlayer.Run(() => StatusOf(view, "10002") == FriendPresenceDataSource.PlayerStatusLobby, 10f), "not in the lobby");

				SitAt(friend, 2);

				Assert.True(StandInPlayer.Run(() => StatusOf(view, "10002") == FriendPresenceDataSource.PlayerStatusTable, 10f), "not at the table");
				Assert.Equal("Normal", Row(view, "10002").GetValue<string>(FriendPresenceDataSource.UserLocationKey));
				Assert.True(Row(view, "10002").GetValue<bool>(FriendPresenceDataSource.ShowJoinButtonKey));
				Assert.Equal(FriendPresenceDataSource.PlayerStatusOffline, StatusOf(view, "10003"));

				ZoomRequestPacket hi = new ZoomRequestPacket(FriendPresenceFeature.InviteRequest);
				hi.parameters["snUid"] = "10001";
				hi.parameters["message"] = "hi";
				friend.SendMessage(hi);

				Assert.True(StandInPlayer.Run(() => StatusOf(view, "10002") != null && Row(view, "10002").GetValue<int>(FriendPresenceDataSource.UnreadMessageCountKey) == 1, 10f), "no unread message");
				Assert.Equal("hi", chat.GetConversation(10002)[0].message);
				Assert.Equal(1, chat.NumUnreadConversations);

				chat.SendMessage(10002, "hello");

				Assert.True(StandInPlayer.Run(() => received != null, 10f), "the friend got nothing");
				Assert.Equal("hello", ((TableInvitation)received).message);
			}
			finally
			{
				// The list lets go of the features before the app does.
				Object.DestroyImmediate(view.gameObject);
				StandInPlayer.Run(null, 0.05f);
			}
		}

		/// <summary>The lines a chat window shows, in the table's order.</summary>
		private static string Lines(PrivateChatWindowPopup window)
		{
			Transform table = window.GetComponentInChildren<PrivateChatUITable>().transform;
			List<string> lines = new List<string>();
			for (int i = 0; i < table.childCount; i++)
			{
				lines.Add(table.GetChild(i).name + "\t" + table.GetChild(i).GetComponent<UILabel>().text);
			}
			lines.Sort(System.StringComparer.Ordinal);
			return string.Join(" / ", lines.ConvertAll(line => line.Substring(line.IndexOf('\t') + 1)));
		}

		[Fact]
		public void AChatWindowOpenedFromTheSocialHubSendsTheTypedLineAndShowsTheFriendsAnswerAsRead()
		{
			OpenTheFriendListAsTheFirstGuest();
			ZoomSession friend = FriendComesOnline("10002", "10001");
			IZoomPacket received = null;
			friend.AddResponseHandler(TableInvitation.Command, (key, packet) => received = packet);
			FriendPresenceButton button = Host.PrivateChat.Add();
			StandInPlayer.Run(null, 0.1f);
			button.OnPress(true);
			try
			{
				PrivateChatWindowPopupDisplayer cell = null;
				Assert.True(StandInPlayer.Run(() => (cell = System.Array.Find(Object.FindObjectsOfType<PrivateChatWindowPopupDisplayer>(), c => c.GetComponent<DynamicTableCell>().CellData != null
					&& c.GetComponent<DynamicTableCell>().CellData.GetValue<string>(FriendPresenceDataSource.ZidKey) == "10002")) != null, 10f), "no cell");
				Assert.True(cell.GetComponent<DynamicTableCell>().CellData.GetValue<bool>(FriendPresenceDataSource.CanPrivateChatKey));
				cell.DisplayPopup();
				PrivateChatWindowPopup window = null;
				Assert.True(StandInPlayer.Run(() => (window = Object.FindObjectOfType<PrivateChatWindowPopup>()) != null, 10f), "no chat window");
				StandInPlayer.Run(null, 0.1f);

				window.GetComponentInChildren<UIInput>().value = " hello ";
				window.GetComponentInChildren<PrivateChatKeyboardController>().OnInputSubmitted();

				Assert.True(StandInPlayer.Run(() => received != null, 10f), "the friend got nothing");
				Assert.Equal("hello", ((TableInvitation)received).message);
				ZoomRequestPacket hi = new ZoomRequestPacket(FriendPresenceFeature.InviteRequest);
				hi.parameters["snUid"] = "10001";
				hi.parameters["message"] = "hi";
				friend.SendMessage(hi);
				Assert.True(StandInPlayer.Run(() => Lines(window) == "hello / hi", 10f), Lines(window));
				Assert.Equal(0, CasinoApp.Instance.features.GetFeature<PrivateChatFeature>().UnreadCount(10002));
			}
			finally
			{
				foreach (FriendPresenceDataSource list in Object.FindObjectsOfType<FriendPresenceDataSource>())
				{
					Object.DestroyImmediate(list.gameObject);
				}
				StandInPlayer.Run(null, 0.05f);
			}
		}
	}
}
