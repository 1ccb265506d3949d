using System.Linq;
using UnityEngine;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets.Response;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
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
			IZoomPacket received = null;
			FriendOnline(feature).AddResponseHandler(TableInvitation.Command, (key, packet) => received = packet);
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

		[Fact]
		public void TheTableInviteButtonsPopupInvitesTheFriendsOnline()
		{
			FriendPresenceFeature feature = OpenTheFriendListAsTheFirstGuest();
			IZoomPacket received = null;
			FriendOnline(feature).AddResponseHandler(TableInvitation.Command, (key, packet) => received = packet);
			new GameObject("TablePanel").AddComponent<SmartfoxTablePanel>();
			GameObject prefab = new GameObject("TableInvitePopup", typeof(TableInvitePopup));
			StandInPlayer.AddAsset(prefab.name, prefab);
			TableInviteButton button = new GameObject("TableInviteButton").AddComponent<TableInviteButton>();
			button.tableInviteDestination = "TableInvite";
			StandInPlayer.Frame();

			button.OnPress(false);
			TableInvitePopup popup = null;
			Assert.True(StandInPlayer.Run(() => (popup = Object.FindObjectsOfType<TableInvitePopup>().LastOrDefault(p => p.gameObject != prefab)) != null, 10f), "no popup");
			popup.InviteButtonPressed();

			Assert.True(StandInPlayer.Run(() => received != null, 10f), "the friend got no invitation");
			Assert.Equal("10001_10002", ((TableInvitation)received).snUid);
		}
	}
}
