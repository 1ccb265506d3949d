using UnityEngine;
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
	}
}
