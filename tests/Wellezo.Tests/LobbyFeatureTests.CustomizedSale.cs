using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.Utility;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.CustomizedSale;
using Xunit;

namespace Wellezo.Tests
{
	public partial class LobbyFeatureTests
	{
		[Fact]
		public void TheCustomizedSaleLoadsItsPackagesAndTextsFromTheBackEnd()
		{
			server.AddPackage(EconomyTests.Sku + ":1000:0.99");
			server.AddPackage("sku2:5000:4.99");
			Guest();
			CustomizedSaleFeature sale = null;
			CasinoApp.Instance.features.Request(CustomizedSaleFeature.Name, (feature, name, successful) => sale = successful ? (CustomizedSaleFeature)feature : null);
			Assert.True(StandInPlayer.Run(() => sale != null, 10f));
			Assert.Equal(new[] { EconomyTests.Sku, "sku2" }, sale.saleItems.Select(item => item.id));
			// Each package's own image is asked for.
			Assert.All(sale.saleItems, item => Assert.Contains(((Dictionary<string, object>)item.imageUrls["main"])["default"].ToString(), ImageManager.instance.requestedImages.Keys));
			Assert.Equal("No thanks, show me other offers", sale.otherOffersText);
			Assert.Equal("C_Payments_SpecialOffer", sale.atlasName);
		}

		/// <summary>The guest's lobby with its Get Chips button (its pills as the prefab holds them) and the prefabs of the popups it opens.</summary>
		private static GetChipsButton GetChipsButtonInTheLobby()
		{
			Guest();
			new Wellezo.Poker.PokerRouter();
			UiFrameworkTests.MakeLobbyPopupScene();
			AddPrefab<CustomizedSalePopup>(CustomizedSaleFeature.PopupName, (root, popup) => popup.otherOffersLabel = Child(root, "Other offers").AddComponent<UILabel>());
			AddPrefab<BuyPagePopup>(BuyPagePopup.Name, (root, popup) =>
			{
				root.AddComponent<BuyPageCustomLoad>().buypagepopup = popup;
				popup.fsm = root.AddComponent<PlayMakerFSM>();
			});
			GameObject getChips = new GameObject("GetChips");
			getChips.SetActive(false);
			GetChipsButton button = getChips.AddComponent<GetChipsButton>();
			button.pillFree = Child(getChips, "Free");
			button.pillNew = Child(getChips, "New");
			button.pillSale = Child(getChips, "Sale");
			getChips.SetActive(true);
			StandInPlayer.Frame();
			return button;
		}

		[Fact]
		public void TheGetChipsButtonOpensTheBuyPageThroughTheRouterWhenThereIsNoSale()
		{
			GetChipsButton button = GetChipsButtonInTheLobby();
			button.OnPress(true);
			Assert.Empty(Shown<BuyPagePopup>());
			button.OnPress(false);
			// Its custom load shows it once it is initialized: the web back end has no packages on sale.
			Assert.True(StandInPlayer.Run(() => Shown<BuyPagePopup>().Any(p => p.fsm.Fsm.EventsSent.Contains("POPUP_DISPLAYED")), 10f), "no buy page");
			Assert.Equal(BuyPagePopup.NoProducts, Shown<BuyPagePopup>().Single().ztrackErrorMessage);
			Assert.Empty(Shown<CustomizedSalePopup>());
		}

		[Fact]
		public void TheGetChipsButtonShowsTheFreePillForTheDripAndTheSaleBeforeTheBuyPage()
		{
			server.AddPackage(EconomyTests.Sku + ":1000:0.99");
			GetChipsButton button = GetChipsButtonInTheLobby();

			// The guest's drip of the day waits to be claimed.
			Assert.True(StandInPlayer.Run(() => button.pillFree.activeSelf, 10f), "no Free pill");
			Assert.False(button.pillNew.activeSelf || button.pillSale.activeSelf);

			button.OnPress(false);
			Assert.True(StandInPlayer.Run(() => Shown<CustomizedSalePopup>().Length == 1, 10f), "no sale");
			CustomizedSalePopup sale = Shown<CustomizedSalePopup>().Single();
			Assert.Equal("No thanks, show me other offers", sale.otherOffersLabel.text);
			Assert.Empty(Shown<BuyPagePopup>());

			sale.OnStandardBuyPageClick();
			Assert.True(StandInPlayer.Run(() => Shown<BuyPagePopup>().Length == 1 && Shown<CustomizedSalePopup>().Length == 0, 10f), "no buy page after the sale");
		}
	}
}
