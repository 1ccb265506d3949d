using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Popups;
using Xunit;

namespace Wellezo.Tests
{
	public partial class LobbyFeatureTests
	{
		[Fact]
		public void TheSweepstakesPopupShowsTheServersPrize()
		{
			server.sweepstakesPrize = 2500000;
			Guest();
			SweepstakesPopup popup = new GameObject(SweepstakesPopup.PopupName).AddComponent<SweepstakesPopup>();
			popup.prizeAmountLabel = popup.gameObject.AddComponent<UILabel>();

			Assert.True(StandInPlayer.Run(() => popup.prizeAmountLabel.text == "2,500,000", 10f), popup.prizeAmountLabel.text);
		}

		[Fact]
		public void TheTableInvitePopupLoadsTheFriendsThenHandsTheInviteOrItsCancellationToWhoeverShowedIt()
		{
			Guest();
			new GameObject("TablePanel").AddComponent<SmartfoxTablePanel>();
			TableInvitePopup popup = new GameObject("TableInvitePopup").AddComponent<TableInvitePopup>();
			int invited = 0;
			int reported = -1;
			popup.buttonClicked += (sender, button, index) => invited++;
			popup.cancelClicked += (sender, button, result) => reported = result;
			bool friendsLoaded = false;
			CasinoApp.Instance.features.Request(FriendListFeature.Name, (feature, name, successful) => friendsLoaded = successful);
			Assert.True(StandInPlayer.Run(() => friendsLoaded, 10f));
			StandInPlayer.Frame();

			popup.InviteButtonPressed();
			popup.OnClose();

			Assert.Equal(1, invited);
			Assert.Equal((int)SocialEvents.InGameInvite.Report.Cancelled, reported);
		}
	}
}
