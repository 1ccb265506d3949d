using UnityEngine;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Xunit;

namespace Wellezo.Tests
{
	public partial class FriendsTests
	{
		[Fact]
		public void TheBuddyButtonOfAProfileAsksItsPlayerToBeABuddy()
		{
			OpenTheFriendListAsTheFirstGuest();
			SmartFoxTestSession other = SecondPlayer();
			BuddyRequest asked = null;
			other.AddResponseHandler(BuddyRequest.Command, (key, packet) => asked = (BuddyRequest)packet);

			Wellezo.Poker.Unity.Profile.BuddyButton button = new GameObject("BuddyButton").AddComponent<Wellezo.Poker.Unity.Profile.BuddyButton>();
			button.zid = "10002";
			button.playerName = "Player 10002";
			button.SendAddBuddyRequest();

			Assert.True(StandInPlayer.Run(() => asked != null, 10f), "no buddy request");
			Assert.Equal("10001", asked.zid);
			other.Dispose();
		}
	}
}
