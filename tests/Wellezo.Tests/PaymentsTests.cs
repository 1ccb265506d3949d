using System;
using System.Collections.Generic;
using System.IO;
using Economy;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Dravalin.Service.Dlc;
using Wellezo.Poker;
using WebServer;
using Windows.ApplicationModel.Store;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Buying a chip package through the purchase manager, as a logged-in guest on a Windows store build, against
	/// the web back-end and Windows store stand-ins.
	/// </summary>
	[Collection("StandInPlayer")]
	public class PaymentsTests : IDisposable
	{
		private readonly WebBackEnd server = new WebBackEnd();
		private readonly string folder = Path.Combine(Path.GetTempPath(), "wellezo-payments-" + Guid.NewGuid().ToString("N"));
		private readonly RuntimePlatform platform = Application.platform;
		private readonly List<string> reported = new List<string>();
		private User user;

		public PaymentsTests()
		{
			StandInPlayer.Reset();
			PlayerPrefs.DeleteAll();
			Application.persistentDataPath = folder;
			Application.platform = RuntimePlatform.MetroPlayerX64;
			server.AddPackage(EconomyTests.Sku + ":1000:0.99");
			HttpTests.PointClientAt(server);
			CurrentApp.store = new StoreBackEnd();
			CurrentApp.store.culture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
			CurrentApp.store.products[EconomyTests.Sku] = new KeyValuePair<string, decimal>("1000 Chips", 0.99m);
			new PokerApp();
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			user = CasinoApp.Instance.user;
			bool loggedIn = false;
			user.loginCompleted += u => loggedIn = true;
			user.LogIn();
			Assert.True(StandInPlayer.Run(() => loggedIn, 10f));

			PurchaseManager purchases = PurchaseManager.Instance;
			purchases.purchaseFailedPreAppStore += OnFailedPreAppStore;
			purchases.purchaseCanceled += OnCanceled;
			purchases.purchaseCompleted += OnCompleted;
			purchases.OnLoginCompleted(user);
		}

		public void Dispose()
		{
			PurchaseManager purchases = PurchaseManager.Instance;
			purchases.OnLogout(user);
			purchases.purchaseFailedPreAppStore -= OnFailedPreAppStore;
			purchases.purchaseCanceled -= OnCanceled;
			purchases.purchaseCompleted -= OnCompleted;
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			CasinoApp.Release();
			server.Stop();
			Application.platform = platform;
			CurrentApp.store = new StoreBackEnd();
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
		}

		private void Note(string text) { lock (reported) reported.Add(text); }
		private bool Has(string text) { lock (reported) return reported.Contains(text); }
		private void OnFailedPreAppStore(PurchaseableItem item, string message) { Note("failed before the store " + item.id); }
		private void OnCanceled(PurchaseableItem item) { Note("canceled " + item.id); }
		private void OnCompleted(long amount, long quantity, PurchaseableItem.ProductType type, string id, PurchaseableItem item) { Note("completed " + id + " " + amount); }

		private static PurchaseableItem Package(string sku)
		{
			return new PurchaseableItem(new Dictionary<string, object> { { "id", sku }, { "name", "1000 chips" }, { "quantity", 1000 } });
		}

		[Fact]
		public void AnUnpaidPurchaseFailsWithTheBalanceUnchangedAndAPaidOneCompletesWithTheServer()
		{
			PurchaseManager.Instance.PurchaseAsync(Package("chips.unknown"));
			Assert.True(Has("failed before the store chips.unknown"));

			// The player taps the package's cell on the buy page.
			Wellezo.Poker.UI.Payments.BuyPageItemCreatorButton cell = new GameObject("Cell").AddComponent<Wellezo.Poker.UI.Payments.BuyPageItemCreatorButton>();
			cell.dictionaryKey = Wellezo.Poker.UI.Payments.PurchaseItemsTableDataSource.ChipProductKey;
			cell.UpdateFromDictionary(new Wellezo.Casino.Utility.CheckableDictionary { { cell.dictionaryKey, Package(EconomyTests.Sku) } });
			cell.OnPress(true);
			cell.OnPress(false);
			Assert.True(Has("canceled " + EconomyTests.Sku));
			Assert.Equal(0, EconomyManager.Instance.GetBalance("chips"));

			CurrentApp.store = new EconomyTests.PayingStore();
			CurrentApp.store.products[EconomyTests.Sku] = new KeyValuePair<string, decimal>("1000 Chips", 0.99m);
			CheckableDictionary verified = null;
			PurchaseManager.VerifyPurchaseHandler onVerified = answer => verified = answer;
			PurchaseManager.Instance.verifyPurchase += onVerified;
			PurchaseManager.Instance.PurchaseAsync(Package(EconomyTests.Sku));
			Assert.True(StandInPlayer.Run(() => Has("completed " + EconomyTests.Sku + " 1000"), 10f));
			PurchaseManager.Instance.verifyPurchase -= onVerified;
			Assert.NotNull(verified);
			Assert.Equal(1000, EconomyManager.Instance.GetBalance("chips"));
			Assert.Equal(1000, server.Balance(user.userData.zid, "chips"));
			Assert.Empty(CurrentApp.store.unfulfilled);
		}

		[Fact]
		public void TheBuyPageShowsThePackagesOfTheStoreWithTheirPrices()
		{
			GameObject page = new GameObject(Wellezo.Poker.UI.Popups.BuyPagePopup.Name);
			page.SetActive(false);
			Wellezo.Poker.UI.Popups.BuyPagePopup popup = page.AddComponent<Wellezo.Poker.UI.Popups.BuyPagePopup>();
			popup.buyPageItemsDataSource = NGUITools.AddChild(page).AddComponent<Wellezo.Poker.UI.Payments.BuyPageTableDataSource>();
			bool initialized = false;
			popup.onBuyPageInitialized += () => initialized = true;
			page.SetActive(true);
			Assert.True(StandInPlayer.Run(() => initialized, 10f));
			Assert.Equal(Wellezo.Poker.UI.Popups.BuyPagePopup.DisplaySuccess.Complete, popup.displaySuccess);
			Assert.Equal("0,99 €", popup.buyPageItemsDataSource.GetTableCellDataAtIndex(0)[Wellezo.Poker.UI.Payments.PurchaseItemsTableDataSource.ItemPriceKey]);
		}

		[Fact]
		public void TheFirstTimeBuyersOfferListsItsPackagesWithPricesInTheStoresLocale()
		{
			Wellezo.Poker.UI.Payments.FirstTimeBuyerDataSource offer = new GameObject("FirstTimeBuyer").AddComponent<Wellezo.Poker.UI.Payments.FirstTimeBuyerDataSource>();
			Assert.True(StandInPlayer.Run(() => offer.IsInitialized(), 10f));
			Assert.Equal(1, offer.GetCellCount());
			Assert.Equal("0,99 €", offer.GetTableCellDataAtIndex(0)[Wellezo.Poker.UI.Payments.PurchaseItemsTableDataSource.ItemPriceKey]);
		}

		[Fact]
		public void TheStoreListsTheSaleItemsWithPricesInTheStoresLocaleAndAnEmptyAnswerShowsNoSale()
		{
			Wellezo.Poker.UI.Payments.BuyPageTableDataSource buyPage = new GameObject("BuyPage").AddComponent<Wellezo.Poker.UI.Payments.BuyPageTableDataSource>();
			Assert.True(StandInPlayer.Run(() => buyPage.IsInitialized(), 10f));
			Assert.Equal(1, buyPage.GetCellCount());
			Wellezo.Casino.Utility.CheckableDictionary cell = buyPage.GetTableCellDataAtIndex(0);
			Assert.Equal("1000 chips", cell[Wellezo.Poker.UI.Payments.PurchaseItemsTableDataSource.ItemNameKey]);
			Assert.Equal("0,99 €", cell[Wellezo.Poker.UI.Payments.PurchaseItemsTableDataSource.ItemPriceKey]);

			WebBackEnd empty = new WebBackEnd();
			HttpTests.PointClientAt(empty);
			CasinoApp.Release();
			new PokerApp();
			bool? loaded = null;
			CasinoApp.Instance.features.Request(SaleItemsFeature.Name, (feature, name, successful) => loaded = successful);
			Assert.True(StandInPlayer.Run(() => loaded != null, 10f));
			Assert.False(loaded.Value);
			empty.Stop();
		}

		[Fact]
		public void TwiceIsNiceIsOfferedAsItsFeatureEnableAndTheVerificationAnswerSay()
		{
			GameObject prefab = new GameObject(Wellezo.Casino.Unity.UI.Popups.TwiceIsNicePopup.TwiceIsNicePopupName);
			prefab.AddComponent<Wellezo.Casino.Unity.UI.Popups.TwiceIsNicePopup>().bodyLabel = prefab.AddComponent<UILabel>();
			StandInPlayer.AddAsset(prefab.name, prefab);
			Func<UILabel[]> shown = () => Array.ConvertAll(Array.FindAll(UnityEngine.Object.FindObjectsOfType<Wellezo.Casino.Unity.UI.Popups.TwiceIsNicePopup>(), p => p.gameObject != prefab), p => p.bodyLabel);
			PurchaseManager purchases = PurchaseManager.Instance;
			TwiceIsNiceFeature twiceIsNice = CasinoApp.Instance.features.GetFeature<TwiceIsNiceFeature>(PurchaseManager.TwiceIsNiceName);
			CheckableDictionary answer = new CheckableDictionary();
			answer.Add(TwiceIsNiceFeature.OfferKey, new CheckableDictionary(new Dictionary<string, object> { { "amount", 199L }, { "quantity", 2000L }, { "percentage", 100.0 } }));
			purchases.VerifyPurchaseResponse(answer);
			Assert.False(twiceIsNice.isOffered);

			CasinoApp.Instance.levers.Set(PurchaseManager.TwiceIsNiceName, true);
			purchases.VerifyPurchaseResponse(answer);
			Assert.True(twiceIsNice.isOffered);
			Assert.Equal(2000, twiceIsNice.quantity);
			Assert.True(StandInPlayer.Run(() => shown().Length == 1 && shown()[0].text != null, 10f), "the offer was not shown");
			Assert.Equal("Twice is Nice! Buy 2,000 chips again for 199 and get 100% more.", shown()[0].text);

			purchases.VerifyPurchaseResponse(new CheckableDictionary());
			Assert.False(twiceIsNice.isOffered);
			StandInPlayer.Run(() => false, 0.5f);
			Assert.Single(shown());
		}
	}
}
