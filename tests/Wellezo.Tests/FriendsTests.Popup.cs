using System.Linq;
using GameServerStandIn;
using Host;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Unity.FriendPresence;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The lobby's friends button and the friend presence popup it opens, as the host's prefabs hold them.
	/// </summary>
	public partial class FriendsTests
	{
		private static FriendPresenceCellController CellOf(string zid)
		{
			return FriendsPopup.Cells().FirstOrDefault(c => c.GetComponent<Wellezo.Casino.Unity.UI.DynamicTable.DynamicTableCell>().CellData.GetValue<string>(FriendPresenceDataSource.ZidKey) == zid);
		}

		/// <summary>The popup and the banners' owner let go of the features before the app does.</summary>
		private static void ClosePopups()
		{
			foreach (Wellezo.Casino.Unity.Behavior view in Object.FindObjectsOfType<FriendPresencePopupController>().Concat<Wellezo.Casino.Unity.Behavior>(Object.FindObjectsOfType<FriendPresence>()))
			{
				Object.DestroyImmediate(view.gameObject);
			}
			StandInPlayer.Run(null, 0.05f);
		}

		private FriendPresenceButton OpenThePopupWithAFriendAtTable(int roomId, out ZoomSession friend)
		{
			FriendPresenceFeature feature = OpenTheFriendListAsTheFirstGuest();
			friend = FriendComesOnline("10002", "10001");
			Assert.True(StandInPlayer.Run(() => PresenceOf(feature, "10002") != null, 10f), "not online");
			SitAt(friend, roomId);
			Assert.True(StandInPlayer.Run(() => PresenceOf(feature, "10002") != null && PresenceOf(feature, "10002").roomId == roomId, 10f), "not at the table");
			FriendPresenceButton button = FriendsPopup.Add();
			StandInPlayer.Frame();
			button.OnPress(true);
			Assert.True(StandInPlayer.Run(() => CellOf("10002") != null && CellOf("10003") != null, 10f), "no rows");
			return button;
		}

		[Fact]
		public void TheFriendsButtonOpensOnePopupListingTheFriendsOnlineFirstWithWhereTheyPlay()
		{
			ZoomSession friend;
			FriendPresenceButton button = OpenThePopupWithAFriendAtTable(2, out friend);

			Assert.Equal(new[] { "10002", "10003" }, FriendsPopup.Cells().OrderBy(c => c.GetComponent<Wellezo.Casino.Unity.UI.DynamicTable.DynamicTableCell>().dataIndex).Select(c => c.GetComponent<Wellezo.Casino.Unity.UI.DynamicTable.DynamicTableCell>().CellData.GetValue<string>(FriendPresenceDataSource.ZidKey)).ToArray());
			Assert.True(CellOf("10002").isOnlineIndicator.activeSelf);
			Assert.Equal("Player", CellOf("10002").joinButtonLabel.text);
			Assert.NotEqual(string.Empty, CellOf("10002").stakesLabel.text);
			Assert.False(CellOf("10003").isOnlineIndicator.activeSelf);
			Assert.Equal(string.Empty, CellOf("10003").stakesLabel.text);

			friend.Dispose();
			Assert.True(StandInPlayer.Run(() => !CellOf("10002").isOnlineIndicator.activeSelf, 10f), "still shown online");

			button.OnPress(true);
			StandInPlayer.Run(null, 0.2f);
			Assert.Single(Object.FindObjectsOfType<FriendPresencePopupController>());
		}

		[Fact]
		public void AFriendWhoComesOnlineThenSitsDownIsShownOnTheFriendBanners()
		{
			OpenTheFriendListAsTheFirstGuest();
			FriendsPopup.Add();
			StandInPlayer.Run(null, 0.2f);

			ZoomSession friend = FriendComesOnline("10002", "10001");
			OneImageBanner online = null;
			Assert.True(StandInPlayer.Run(() => (online = Object.FindObjectsOfType<OneImageBanner>().FirstOrDefault(b => b.name.StartsWith("FriendOnlineBannerPopup") && b.topnameLabel.text != null)) != null, 10f), "no banner");
			Assert.Equal("Friend", online.topnameLabel.text);

			SitAt(friend, 2);
			OneImageBanner joined = null;
			Assert.True(StandInPlayer.Run(() => (joined = Object.FindObjectsOfType<OneImageBanner>().FirstOrDefault(b => b.name.StartsWith("FriendJoinedBannerPopup") && b.rightnameLabel.text != null)) != null, 10f), "no joined banner");
			Assert.Equal("Friend", joined.topnameLabel.text);
			// A tap on the banner closes it.
			joined.backgroundButton.OnClick();
			Assert.True(StandInPlayer.Run(() => joined == null, 5f), "the joined banner stays");
		}

		[Fact]
		public void AFriendWhoComesOnlineWhileTheUserIsAtAnotherTableGetsNoBanner()
		{
			OpenTheFriendListAsTheFirstGuest();
			FriendsPopup.Add();
			StandInPlayer.Run(null, 0.2f);
			CasinoApp.Instance.UserData.LobbyInfo = new LobbyInfo { tableId = 5 }.ToJson();

			FriendComesOnline("10002", "10001");
			Assert.True(StandInPlayer.Run(() => Object.FindObjectsOfType<OneImageBanner>().Any(), 10f), "no banner made");
			Assert.True(StandInPlayer.Run(() => !Object.FindObjectsOfType<OneImageBanner>().Any(), 5f), "an empty banner stays");
		}

		[Fact]
		public void TheFriendsButtonCountsTheUnreadPrivateConversationsOnItsBadge()
		{
			FriendPresenceFeature feature = OpenTheFriendListAsTheFirstGuest();
			ZoomSession friend = FriendOnline(feature);
			new GameObject("FriendsButton").AddComponent<FriendPresenceButton>();
			PresenceBadgeRefreshFeature badges = PresenceBadgeRefreshFeature.GetFeatureInstance();
			Assert.True(StandInPlayer.Run(() => badges.BadgeValues.ContainsKey(FriendPresenceButton.PrivateChatFeatureLever), 10f), "no badge");
			Assert.Equal("0", badges.BadgeValues[FriendPresenceButton.PrivateChatFeatureLever]);
			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.features.IsFeatureInitialized(Wellezo.Casino.FeatureFramework.Feature.GetFeatureName(typeof(Wellezo.Casino.PrivateChat.PrivateChatFeature))), 10f), "private chat not loaded");

			ZoomRequestPacket hi = new ZoomRequestPacket(FriendPresenceFeature.InviteRequest);
			hi.parameters["snUid"] = "10001";
			hi.parameters["message"] = "hi";
			friend.SendMessage(hi);

			Assert.True(StandInPlayer.Run(() => badges.BadgeValues[FriendPresenceButton.PrivateChatFeatureLever] == "1", 10f), "the badge does not count it");
		}

		[Fact]
		public void JoiningFromAFriendsCellAfterItsInvitationTakesTheUserToItsTableAndClosesThePopup()
		{
			ZoomSession friend;
			OpenThePopupWithAFriendAtTable(3, out friend);
			ZoomRequestPacket invite = new ZoomRequestPacket(FriendPresenceFeature.InviteRequest);
			invite.parameters["snUid"] = "10001";
			invite.parameters["message"] = Wellezo.Casino.Platform.Zoom.Packets.Response.TableInvitation.TableInviteMessage;
			friend.SendMessage(invite);
			Assert.True(StandInPlayer.Run(() => LobbyInfo.Parse(CasinoApp.Instance.UserData.LobbyInfo).FriendsTable != null, 10f), "no invitation");

			CellOf("10002").GetComponent<JoinFriendCellController>().OnJoinFriendPressed();

			Room table = game.rooms.Find(r => r.id == 3);
			Assert.True(StandInPlayer.Run(() => { lock (table.users) return table.users.Exists(u => u.zid == "10001"); }, 10f), "not at the friend's table");
			Assert.True(StandInPlayer.Run(() => Object.FindObjectsOfType<FriendPresencePopupController>().Length == 0, 5f), "the popup stays");
			StandInPlayer.Run(null, 0.5f);
		}
	}
}
