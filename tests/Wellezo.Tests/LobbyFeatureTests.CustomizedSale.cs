using UnityEngine;
using Wellezo.Casino;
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
			Guest();
			CustomizedSaleFeature sale = null;
			CasinoApp.Instance.features.Request(CustomizedSaleFeature.Name, (feature, name, successful) => sale = successful ? (CustomizedSaleFeature)feature : null);
			Assert.True(StandInPlayer.Run(() => sale != null, 10f));
			Assert.Equal(EconomyTests.Sku, Assert.Single(sale.saleItems).id);
			Assert.Equal("customizedSale.popup.noThanksOtherOffers", sale.otherOffersText);
			Assert.Equal("C_Payments_SpecialOffer", sale.atlasName);
		}
	}
}
