using System;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Poker.Features.Buddies;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Buddies: made over the game-server stand-in, between the app's player (10001, logged in as the host does) with
	/// the BuddyRequests feature and another player (10002) on a SmartFox session of its own; ended through the web
	/// stand-in (the friend list's removeBuddy).
	/// </summary>
	public partial class FriendsTests
	{
		private static CardOptions.BuddyRequestStatus? Options(BuddyRequestFeature feature, string zid)
		{
			CardOptions.BuddyRequestStatus? status = null;
			feature.GetBuddyOptions(zid, s => status = s);
			StandInPlayer.Run(() => status != null, 10f);
			return status;
		}

		/// <summary>The other player (10002, unless another zid is given), logged in to the game-server stand-in on a session of its own.</summary>
		private SmartFoxTestSession SecondPlayer(string zid = "10002")
		{
			SmartFoxTestSession other = new SmartFoxTestSession();
			bool loggedIn = false;
			other.loggedIn += () => loggedIn = true;
			other.Open(game.Port);
			Assert.True(StandInPlayer.Run(() => other.isConnected, 10f), "not connected");
			other.LogIn(new Login { zid = zid, password = "pw" }, "zone");
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f), "not logged in");
			return other;
		}

		/// <summary>Buddies made on the game-server stand-in are in the friend list (the web stand-in asks it) until the
		/// buddy button of the buddy's profile ends it.</summary>
		[Fact]
		public void ABuddyRequestAcceptedOnItsBannerMakesBothPlayersBuddiesInTheFriendListUntilTheBuddyButtonEndsIt()
		{
			OpenTheFriendListAsTheFirstGuest();
			SmartFoxTestSession other = SecondPlayer("10004");
			NewBuddy newBuddy = null;
			other.AddResponseHandler(NewBuddy.Command, (key, packet) => newBuddy = (NewBuddy)packet);
			BuddyRequestFeature feature = null;
			CasinoApp.Instance.features.GetFeatureSafe<BuddyRequestFeature>((f, name, ok) => feature = f as BuddyRequestFeature);
			Assert.True(StandInPlayer.Run(() => feature != null, 10f), "no buddy feature");
			Assert.Equal(CardOptions.BuddyRequestStatus.PossibleBuddy, Options(feature, "10004"));

			// The banner as its prefab holds it (kept inactive): the popup with its label and buttons.
			GameObject holder = new GameObject();
			holder.SetActive(false);
			GameObject prefab = NGUITools.AddChild(holder);
			BuddyRequestBanner banner = prefab.AddComponent<BuddyRequestBanner>();
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			typeof(BuddyRequestBanner).GetField("notificationLabel", field).SetValue(banner, prefab.AddComponent<UILabel>());
			typeof(BuddyRequestBanner).GetField("acceptButton", field).SetValue(banner, NGUITools.AddChild(prefab));
			typeof(BuddyRequestBanner).GetField("declineButton", field).SetValue(banner, NGUITools.AddChild(prefab));
			StandInPlayer.AddAsset(BuddyRequestFeature.BuddyRequestPopupName, prefab);

			other.SendMessage(new AddBuddy { zid = "10001" });
			BuddyRequestBanner shown = null;
			Assert.True(StandInPlayer.Run(() => (shown = Array.Find(UnityEngine.Object.FindObjectsOfType<BuddyRequestBanner>(), b => b.playerZid == "10004")) != null, 10f), "no banner");
			StandInPlayer.Run(() => false, 0.1f);
			Assert.EndsWith(" wants to be your buddy", shown.GetComponent<UILabel>().text);
			shown.transform.GetChild(0).gameObject.SendMessage("OnPress", false);

			Assert.True(StandInPlayer.Run(() => newBuddy != null, 10f), "no new buddy");
			Assert.Equal("10001", newBuddy.zid);
			Assert.True(game.AreBuddies("10004", "10001"));
			Assert.Equal(CardOptions.BuddyRequestStatus.Unknown, Options(feature, "10004"));
			FriendContainer buddy = null;
			Assert.True(StandInPlayer.Run(() => (buddy = FriendListed("10004")) != null, 10f), "not in the friend list");
			Assert.True(buddy.pokerFriendData.isBuddy && buddy.pokerFriendData.canPrivateChat);

			Wellezo.Poker.Unity.Profile.BuddyButton button = new GameObject("BuddyButton").AddComponent<Wellezo.Poker.Unity.Profile.BuddyButton>();
			button.zid = "10004";
			button.SendRemoveBuddyRequest();

			Assert.True(StandInPlayer.Run(() => FriendListed("10002") != null && FriendListed("10004") == null, 10f), "still in the friend list");
			Assert.False(game.AreBuddies("10001", "10004"));
			other.Dispose();
		}

		/// <summary>The friend of this zid in the friend list as the game keeps it; null when it is not there (or the list is loading).</summary>
		private static FriendContainer FriendListed(string zid)
		{
			FriendListFeature friendList = null;
			FriendListFeature.GetSafe((f, name, ok) => friendList = ok ? (FriendListFeature)f : null);
			return friendList == null || !friendList.HasFriends() ? null : friendList.GetFriend(zid);
		}

		[Fact]
		public void ABuddyRemovedThroughTheWebBackEndIsNoLongerABuddyInTheFriendList()
		{
			OpenTheFriendListAsTheFirstGuest();
			FriendListFeature friendList = null;
			FriendListFeature.GetSafe((f, name, ok) => friendList = ok ? (FriendListFeature)f : null);
			Assert.True(StandInPlayer.Run(() => friendList != null, 10f), "no friend list");
			FriendContainer buddy = friendList.GetFriend("10002");
			Assert.True(buddy.pokerFriendData.isBuddy);

			friendList.RemovePokerBuddy(buddy.baseFriendData.Snid, buddy.baseFriendData.Uid);

			Assert.True(StandInPlayer.Run(() => !friendList.GetFriend("10002").pokerFriendData.isBuddy, 10f), "still a buddy");
			Assert.True(friendList.GetFriend("10003").pokerFriendData.isBuddy);
		}
	}
}
