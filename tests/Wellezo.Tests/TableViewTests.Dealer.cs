using System.Linq;
using Host;
using UnityEngine;
using Wellezo.Casino.Config;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.SmartHammer;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The dealer's Tip The Dealer button and the hand-strength meter's tooltip at the table.
	/// </summary>
	public partial class TableTests
	{
		[Fact]
		public void ATipAtTheTableShowsTheDealersThanksAndTheTipTheDealerButtonTheFirstTimeAndThePressSendsTheTip()
		{
			this.SitDown();
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated, Seconds), "not seated");
			GameObject screen = new GameObject("Dealer");
			screen.SetActive(false);
			DealerScript dealer = screen.AddComponent<DealerScript>();
			dealer.dealerSpeech = screen.AddComponent<DealerSpeech>();
			dealer.dealerSpeech.label = screen.AddComponent<UILabel>();
			dealer.tipTheDealer = NGUITools.AddChild(screen);
			screen.SetActive(true);
			StandInPlayer.Frame();
			Assert.False(dealer.tipTheDealer.activeSelf);

			dealer.OnTipTheDealer();
			Assert.True(LocalStorage.instance.GetBool("PlayerTippedDealer", false));
			Assert.True(StandInPlayer.Run(() => dealer.dealerSpeech.label.text.Contains("alice"), Seconds), dealer.dealerSpeech.label.text);
			Assert.True(dealer.tipTheDealer.activeSelf);
			Assert.True(LocalStorage.instance.GetBool("PlayerShownDealerButton", false));

			dealer.dealerSpeech.label.text = "";
			dealer.OnTipTheDealer();
			Assert.True(StandInPlayer.Run(() => dealer.dealerSpeech.label.text.Contains("alice"), Seconds), "no second tip");
			Assert.False(dealer.tipTheDealer.activeSelf);
		}

		[Fact]
		public void ClosingTheHandStrengthTooltipByStandingTurnsTheMeterOnAndSaysSoOverTheUsersSeat()
		{
			TableScene scene = new TableScene();
			this.SitDown();
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated, Seconds), "not seated");
			LocalStorage.instance.SetBool(HandStrengthMeterTooltip.HandStrengthMeterEnabled, false);
			PokerTableMessager messager = NGUITools.AddChild(scene.root).AddComponent<PokerTableMessager>();
			messager.messageLabel = messager.gameObject.AddComponent<UILabel>();
			GameObject notice = new GameObject(SmartHammerPopup.PrefabName, typeof(SmartHammerPopup));
			notice.GetComponent<SmartHammerPopup>().bodyLabel = notice.AddComponent<UILabel>();
			StandInPlayer.AddAsset(notice.name, notice);
			HandStrengthMeterTooltip tooltip = new GameObject("HandStrengthMeterTooltip").AddComponent<HandStrengthMeterTooltip>();

			tooltip.OnCloseByStand();
			StandInPlayer.Frame();

			Assert.True(LocalStorage.instance.GetBool(HandStrengthMeterTooltip.HandStrengthMeterEnabled, false));
			Assert.Equal("Hand Strength Meter Enabled", messager.messageLabel.text);
			Assert.Equal(this.model.userSeat, messager.messageSeat);
			SmartHammerPopup shown = Object.FindObjectsOfType<SmartHammerPopup>().Single(p => p.gameObject != notice);
			Assert.Equal("HandStrengthMeterEnabled", shown.bodyLabel.text);
			Assert.True(StandInPlayer.Run(() => tooltip == null, Seconds));
		}
	}
}
