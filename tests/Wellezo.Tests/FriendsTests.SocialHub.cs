using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Platform.Zoom.Packets.Response;
using Wellezo.Casino.PrivateChat;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Unity.FriendPresence;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The social hub's friend list (FriendPresenceDataSource) and private chat over the presence stand-in.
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
	}
}
