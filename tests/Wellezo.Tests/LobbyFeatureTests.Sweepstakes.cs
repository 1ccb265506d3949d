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
			popup.countDownLabel = new GameObject("CountDown").AddComponent<UILabel>();

			Assert.True(StandInPlayer.Run(() => popup.prizeAmountLabel.text == "2,500,000", 10f), popup.prizeAmountLabel.text);
			// The day's sweepstakes ends at the next UTC midnight: the count-down shows the time left until then.
			System.TimeSpan left = System.DateTime.UtcNow.Date.AddDays(1) - System.DateTime.UtcNow;
			Assert.InRange(System.TimeSpan.Parse(popup.countDownLabel.text), left - System.TimeSpan.FromSeconds(5), left);
		}
	}
}
