using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker;
using Wellezo.Poker.UI.Avatar;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.Unity.Profile;
using WebServer;
using Xunit;
using DailyDripButton = Wellezo.Poker.UI.DailyDrip.DailyDrip;

namespace Wellezo.Tests
{
	/// <summary>
	/// The profile's like button, the avatar popup and the table's daily drip button, built as their prefabs hold them.
	/// </summary>
	public partial class LobbyFeatureTests
	{
		[Fact]
		public void TheLikeButtonOfAProfileLikesItsPlayerAndUnlikesIt()
		{
			string other = Guest();
			string liker = Guest();
			LikeButton like = new GameObject("LikeButton").AddComponent<LikeButton>();
			like.uid = new Uid(uint.Parse(other));
			like.snid = new Snid("1");

			like.SendLikeRequest();
			Assert.True(StandInPlayer.Run(() => server.Likes(other).Length == 1, 10f));
			Assert.Equal(liker, server.Likes(other)[0]);

			like.SendUnlikeRequest();
			Assert.True(StandInPlayer.Run(() => server.Likes(other).Length == 0, 10f));
		}

		[Fact]
		public void AnAvatarChosenInThePopupOfTheAvatarButtonIsSavedAndBecomesTheUsers()
		{
			string zid = Guest();
			Host.ProfileScene.AddAvatarPopup();
			new GameObject("AvatarButton").AddComponent<AvatarButton>().OnPress(false);
			AvatarSelectionPopup popup = null;
			Assert.True(StandInPlayer.Run(() => (popup = Object.FindObjectOfType<AvatarSelectionPopup>()) != null && popup.contentGrid.transform.childCount == WebBackEnd.AvatarCount, 10f));
			PopupDismissedEventArgs closed = null;
			popup.dismissed += (sender, args) => closed = args;

			GameObject third = popup.contentGrid.transform.GetChild(2).gameObject;
			third.SendMessage("OnClick");
			Assert.False(third.GetComponent<UIButton>().isEnabled);
			Assert.True(StandInPlayer.Run(() => closed != null, 10f));
			Assert.Equal(PopupReturnValue.Ok, closed.returnValue);
			Assert.Equal(3, server.NameAndAvatar(zid).Value);
			Assert.Equal(3, MyPlayer.AvatarID);
		}

		[Fact]
		public void TheDailyDripButtonShowsTheDaysDripAndCollectsItOnce()
		{
			string zid = Guest();
			DailyDripButton button = Host.ProfileScene.AddDailyDripButton(new GameObject("Lobby"));
			HutongGames.PlayMaker.FsmString state = button.mFSM.FsmVariables.GetFsmString("State");
			Assert.True(StandInPlayer.Run(() => state.Value == "SetEligible", 10f));
			Assert.True(button.claimDailyDripButton.activeSelf);
			Assert.False(button.tagObject.activeSelf);
			Assert.Equal("100% XP", button.xpMultiplierLabel.text);

			// The FSM moves an eligible button to Claim; the tap claims.
			state.Value = "Claim";
			button.OnClick();
			Assert.True(StandInPlayer.Run(() => state.Value == "Disable", 10f));
			Assert.False(button.claimDailyDripButton.activeSelf);
			Assert.True(button.tagObject.activeSelf);
			Assert.Equal("125% XP", button.xpMultiplierLabel.text);
			Assert.Equal(server.startingChips + server.dailyDripChips, server.Balance(zid));
		}
	}
}
