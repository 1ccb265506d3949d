using System.Linq;
using UnityEngine;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets.Response;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Unity.Table;
using Wellezo.Poker.Unity.UserList;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>The table's invite view (TableInvite) over the user list of friends.</summary>
	public partial class FriendsTests
	{
		[Fact]
		public void AnInviteFromTheTablesUserListReachesTheFriendAndLeavesTheList()
		{
			FriendPresenceFeature feature = OpenTheFriendListAsTheFirstGuest();
			ZoomSession friend = FriendComesOnline("10002", "10001");
			IZoomPacket received = null;
			friend.AddResponseHandler(TableInvitation.Command, (key, packet) => received = packet);
			Assert.True(StandInPlayer.Run(() => PresenceOf(feature, "10002") != null, 10f), "not online");
			UserListDataSource list = UserListOfFriends();
			Assert.True(StandInPlayer.Run(() => UserCells(list).Length == 2, 10f), "no friends in the list");
			GameObject inviteObject = new GameObject("TableInvite");
			inviteObject.SetActive(false);
			TableInvite invite = inviteObject.AddComponent<TableInvite>();
			invite.userListDataSource = list;
			inviteObject.SetActive(true);

			UserCells(list).First(c => c.CellData.GetValue<string>(UserListDataSource.ZidKey) == "10002").CellSelection.OnCellSelected();
			invite.InviteButtonPressed();

			Assert.True(StandInPlayer.Run(() => received != null, 10f), "the friend got no invitation");
			Assert.Equal("10001_10002", ((TableInvitation)received).snUid);
			Assert.Equal(TableInvitation.TableInviteMessage, ((TableInvitation)received).message);
			Assert.Equal(1, list.GetCellCount());
		}
	}
}
