using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FriendManagement;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Buddies: ended through the web stand-in (the friend list's removeBuddy).
	/// </summary>
	public partial class FriendsTests
	{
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
