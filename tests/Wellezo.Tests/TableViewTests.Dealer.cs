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
		public void TheStandInsTipFromAHandItWonShowsTheTipTheDealerButtonTheFirstTimeAndItsTapTipsFromMyStack()
		{
			this.server.standInTips = true;
			DealerScript dealer = new TableScene().dealer;
			StandInPlayer.Frame();
			Assert.False(dealer.tipTheDealer.activeSelf);

			// I fold: the stand-in's player wins the hand and tips the dealer.
			this.PlayHand(table => table.Fold(), () => dealer.tipTheDealer.activeSelf);
			Assert.True(StandInPlayer.Run(() => dealer.tipTheDealer.activeSelf, Seconds), "no Tip The Dealer button");
			Assert.Contains("standin1", dealer.dealerSpeech.label.text);
			Assert.DoesNotContain("dealer.wins", dealer.dealerSpeech.label.text);
			Assert.True(LocalStorage.instance.GetBool("PlayerShownDealerButton", false));

			long stack = this.model.GetPlayerAtSeat(this.model.userSeat).tableStack;
			dealer.tipTheDealer.SendMessage("OnClick");
			Assert.False(dealer.tipTheDealer.activeSelf);
			Assert.True(LocalStorage.instance.GetBool("PlayerTippedDealer", false));
			Assert.True(StandInPlayer.Run(() => dealer.dealerSpeech.label.text.Contains("alice"), Seconds), dealer.dealerSpeech.label.text);
			Assert.Equal(stack - 100, this.model.GetPlayerAtSeat(this.model.userSeat).tableStack);
			Assert.Contains(this.serverLog.ToArray(), line => line.EndsWith("alice tips the dealer 100, stack " + (stack - 100)));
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
