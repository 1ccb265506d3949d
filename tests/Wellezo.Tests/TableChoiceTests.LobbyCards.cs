using System.Linq;
using UnityEngine;
using GameServerStandIn;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Poker;
using Wellezo.Poker.Features.Shootout;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.Navigation;
using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.JumpPoker;
using Xunit;

namespace Wellezo.Tests
{
	public partial class TableChoiceTests
	{
		/// <summary>A lobby card as the lobby's prefab holds it: shown or hidden by a lever check.</summary>
		private static T Card<T>(string lever) where T : SmartLobbyCard
		{
			GameObject holder = new GameObject();
			holder.SetActive(false);
			BooleanLeverCheck check = holder.AddComponent<BooleanLeverCheck>();
			check.leverName = lever;
			check.expectedValue = true;
			DependencyActivator activator = holder.AddComponent<DependencyActivator>();
			activator.dependency = check;
			T card = NGUITools.AddChild(holder).AddComponent<T>();
			activator.target = card.gameObject;
			holder.SetActive(true);
			return card;
		}

		[Fact]
		public void TheLobbyCardsShowByTheirLeversAndPlayOpensTheirGame()
		{
			new PokerRouter();
			CasinoApp.Instance.levers.Set("lobby.jump", "true");
			CasinoApp.Instance.levers.Set("lobby.sitngo", "true");
			CasinoApp.Instance.levers.Set("lobby.shootout", "false");
			JumpCard jump = Card<JumpCard>("lobby.jump");
			jump.buyInLabel = jump.gameObject.AddComponent<UILabel>();
			CasinoApp.Instance.levers.Set(SitNGoFeature.FirstPrizeLeverName, "50,30,20");
			SitngoCard sitngo = Card<SitngoCard>("lobby.sitngo");
			sitngo.buyInAndFeeLabel = sitngo.gameObject.AddComponent<UILabel>();
			sitngo.firstPlaceRewardLabel = NGUITools.AddChild(sitngo.gameObject).AddComponent<UILabel>();
			ShootoutCard shootout = Card<ShootoutCard>("lobby.shootout");

			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.features.IsFeatureInitialized(JumpPokerFeature.Name)
				&& CasinoApp.Instance.features.IsFeatureInitialized(SitNGoFeature.Name), 10f));
			Assert.True(jump.gameObject.activeSelf && sitngo.gameObject.activeSelf);
			Assert.False(shootout.gameObject.activeSelf);
			Assert.Equal("$2,000", jump.buyInLabel.text);
			Assert.Equal("$10", sitngo.buyInAndFeeLabel.text);
			Assert.Equal("$45", sitngo.firstPlaceRewardLabel.text);

			jump.OnPlayPressed();
			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null, 10f));
			Assert.Equal(GameServer.JumpGameType, MyRoom().gameType);
		}
	
		[Fact]
		public void TheSitNGoSelectorOffersTheTableListsStakesWithTheirPrizesAndItsChoiceIsTheCardsAndTheFinds()
		{
			INavigationController router = new PokerRouter();
			CasinoApp.Instance.levers.Set(SitNGoFeature.FirstPrizeLeverName, "50,30,20");
			Host.SitNGoScene.Add();
			SitngoCard card = new GameObject().AddComponent<SitngoCard>();
			card.buyInAndFeeLabel = card.gameObject.AddComponent<UILabel>();
			card.firstPlaceRewardLabel = NGUITools.AddChild(card.gameObject).AddComponent<UILabel>();
			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.features.IsFeatureInitialized(SitNGoFeature.Name), 10f));

			card.OnEditPressed();
			SitNGoTableSelectorPopup selector = null;
			Assert.True(StandInPlayer.Run(() => (selector = Object.FindObjectsOfType<SitNGoTableSelectorPopup>().FirstOrDefault(p => p.tableStakeSlider.isInitialized)) != null, 10f), "no selector");
			Assert.Equal(new[] { "$1,000 + $10", "$45", "$27", "$18" }, new[] { selector.stakesLabel.text, selector.firstPlaceLabel.text, selector.secondPlaceLabel.text, selector.thirdPlaceLabel.text });
			selector.tableStakeSlider.slider.value = 1f;
			Assert.Equal(new[] { "$1,000 + $1,000", "$4,500", "$2,700", "$1,800" }, new[] { selector.stakesLabel.text, selector.firstPlaceLabel.text, selector.secondPlaceLabel.text, selector.thirdPlaceLabel.text });
			selector.closeWindowButton.SendMessage("OnClick");
			Assert.True(StandInPlayer.Run(() => card.buyInAndFeeLabel.text == "$1,000", 5f), "the card kept " + card.buyInAndFeeLabel.text);
			Assert.Equal("$4,500", card.firstPlaceRewardLabel.text);

			card.OnPlayPressed();
			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null, 10f), "not at a table");
			Assert.Equal(1000, MyRoom().fee);
			Assert.Equal(500, MyRoom().bigBlind);
		}

		[Fact]
		public void AStakeWhoseFeeIsAboveThePlayersChipsDisablesPlayAndBuyChipsOpensTheBuyPage()
		{
			INavigationController router = new PokerRouter();
			bool buyPage = false;
			router.AddDestination(GetChipsButton.GetChipsDestination, (destination, data) => buyPage = true);
			SlotsUserData.Instance.SetChips(500);
			Host.SitNGoScene.Add();
			Feature<SitNGoFeature>(SitNGoFeature.Name);

			router.NavigateTo(SitNGoFeature.SelectorDestinationName, null);
			SitNGoTableSelectorPopup selector = null;
			Assert.True(StandInPlayer.Run(() => (selector = Object.FindObjectsOfType<SitNGoTableSelectorPopup>().FirstOrDefault(p => p.tableStakeSlider.isInitialized)) != null, 10f), "no selector");
			Assert.True(selector.playNowButton.isEnabled);
			selector.tableStakeSlider.slider.value = 1f;
			Assert.False(selector.playNowButton.isEnabled);
			Assert.True(selector.buyChipsButton.gameObject.activeSelf);
			selector.buyChipsButton.SendMessage("OnClick");
			Assert.True(StandInPlayer.Run(() => buyPage, 5f), "no buy page");
		}

		/// <summary>A find the game server refuses is told once, with the texts its finder names (a Sit-n-Go's) or the router's (a cash table's), in the lobby.</summary>
		[Fact]
		public void ARefusedFindShowsOnePopupWithItsFindersTextsOrTheRoutersInTheLobby()
		{
			Service.Set<INavigationController>(PokerRouter.Instance);
			Host.PopupLayer.Add();
			Host.PopupLayer.lastShown = null;
			ScreenManager.Instance.RequestScreenAsync(LobbyScreen.Name);
			Assert.True(StandInPlayer.Run(() => !ScreenManager.Instance.isScreenLoading, 5f), "no lobby");
			string zid = CasinoApp.Instance.user.userData.zid;
			game.AddChips(zid, 500 - game.Chips(zid));
			CasinoApp.Instance.levers.Set("meta.sitngotable.config.tournamentFee", 1000);
			Feature<SitNGoFeature>(SitNGoFeature.Name);
			NavigationDestinationData lobbyStakes = new NavigationDestinationData();
			lobbyStakes.AddColumn("overridePrefs", "true");

			PokerRouter.Instance.NavigateTo(SitNGoFeature.FindSitNGoDestinationName, lobbyStakes);
			Assert.True(StandInPlayer.Run(() => Host.PopupLayer.lastShown is OneButtonPopup, 10f), "no popup");
			Popup shown = Host.PopupLayer.lastShown;
			Assert.Equal("No Sit-n-Go Found|We could not seat you at a Sit-n-Go. Please try again.", shown.titleLabel.text + "|" + shown.bodyLabel.text);
			StandInPlayer.Run(null, 0.5f);
			Assert.Same(shown, Host.PopupLayer.lastShown);
			Assert.IsType<LobbyState>(session.stateMachine.currentState);
			Assert.Equal(LobbyScreen.Name, ScreenManager.Instance.toScreen);

			session.JoinRoom(9, 1, 2, "normal");
			Assert.True(StandInPlayer.Run(() => !ReferenceEquals(Host.PopupLayer.lastShown, shown), 10f), "no second popup");
			Assert.Equal("No Table Found", Host.PopupLayer.lastShown.titleLabel.text);
		}
	}
}
