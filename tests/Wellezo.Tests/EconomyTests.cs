using System;
using System.Collections.Generic;
using System.IO;
using Economy;
using UnityEngine;
using WebServer;
using Windows.ApplicationModel.Store;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The economy library against the web back-end stand-in and the Windows store stand-in.
	/// </summary>
	[Collection("StandInPlayer")]
	public class EconomyTests : IDisposable
	{
		public const string Sku = "chips.1000";

		/// <summary>A store that takes every payment: test code only.</summary>
		internal class PayingStore : StoreBackEnd
		{
			protected override bool Charge(string productId) { return true; }
		}

		/// <summary>Notes what the economy library reports.</summary>
		internal class Recorder : EconomyListener, StartupListener
		{
			public readonly List<string> calls = new List<string>();
			private void Note(string call) { lock (calls) calls.Add(call); }
			public bool Has(string call) { lock (calls) return calls.Contains(call); }
			public void OnTransactionFailed(TransactionRecord t, EconomyErrorCode e, string m) { Note("TransactionFailed " + t.TransactionIdentifier); }
			public void OnTransactionWarning(TransactionRecord t) { Note("TransactionWarning"); }
			public void OnTransactionFinished(TransactionRecord t) { Note("TransactionFinished " + t.TransactionIdentifier); }
			public void OnRestoreNonConsumablePurchasesError(EconomyErrorCode e, string m) { Note("RestoreError"); }
			public void OnRestoreNonConsumablePurchasesInitiated() { Note("RestoreInitiated"); }
			public void OnPurchaseError(string sku, EconomyErrorCode e, string m, Dictionary<string, string> d) { Note("PurchaseError " + sku); }
			public void OnPurchaseSuccessPendingGrant(string sku) { Note("PendingGrant " + sku); }
			public void OnPurchaseCancel(string sku) { Note("PurchaseCancel " + sku); }
			public void OnPurchaseWarning(string sku) { Note("PurchaseWarning " + sku); }
			public void OnPurchaseFinished(RealMoneyPurchase p) { Note("PurchaseFinished " + p.ItemSku); }
			public void OnSyncFailed(EconomyErrorCode e, string m) { Note("SyncFailed"); }
			public void OnSync(bool full) { Note("Sync"); }
			public void OnPurchasePendingApproval(string sku) { Note("PendingApproval " + sku); }
			public void OnSuccess() { Note("StartupSuccess"); }
			public void OnError(EconomyErrorCode e, string m) { Note("StartupError " + e); }
		}

		internal readonly WebBackEnd server = new WebBackEnd();
		internal readonly Recorder recorder = new Recorder();
		private readonly string folder = Path.Combine(Path.GetTempPath(), "wellezo-economy-" + Guid.NewGuid().ToString("N"));
		private readonly RuntimePlatform platform = Application.platform;

		public EconomyTests()
		{
			StandInPlayer.Reset();
			Application.persistentDataPath = folder;
			Application.platform = RuntimePlatform.MetroPlayerX64;
			server.AddPackage(Sku + ":1000:0.99");
			server.Start(HttpTests.FreePort());
			CurrentApp.store = new StoreBackEnd();
			CurrentApp.store.culture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
			CurrentApp.store.products[Sku] = new KeyValuePair<string, decimal>("1000 Chips", 0.99m);
		}

		public void Dispose()
		{
			EconomyManager.Instance.TearDown();
			server.Stop();
			Application.platform = platform;
			CurrentApp.store = new StoreBackEnd();
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
		}

		/// <summary>Starts the library as the app does, its economy requests going to the given address.</summary>
		internal EconomyManager Start(string url)
		{
			EconomyManager economy = EconomyManager.Instance;
			economy.Initialize(recorder, "1.0", 1, 1, PurchaseProcessingMode.AUTO, "key");
			economy.SetServerUrl(url);
			economy.Startup(Snid.GUEST, "10001", "token", "10001", "10001", 60, 600, recorder);
			return economy;
		}

		[Fact]
		public void CatalogLoadsFromTheBackEndWithPricesInTheStoresLocale()
		{
			EconomyManager economy = Start(server.baseUrl + "/economy/");

			Assert.True(recorder.Has("StartupSuccess"));
			Item item = economy.Catalog.GetItem(Sku);
			Assert.Equal(0.99m, item.Price.Value);
			Assert.Equal("0,99 €", item.LocalizedPrice.DisplayPrice);
			Assert.Null(economy.Catalog.GetItem("chips.unknown"));
		}

		[Fact]
		public void BalancesAndPendingTransactionsOutliveARestartAndASyncSendsThem()
		{
			string unreachable = "http://127.0.0.1:" + HttpTests.FreePort() + "/economy/";
			EconomyManager economy = Start(server.baseUrl + "/economy/");
			economy.SetServerUrl(unreachable);
			economy.GrantVirtualCurrency("bonus-1", "chips", 500);
			economy.CommitTransaction("bonus-1");
			economy.TearDown();

			economy = Start(unreachable);
			Assert.True(recorder.Has("SyncFailed"));
			Assert.Equal(500, economy.GetBalance("chips"));
			Assert.Equal(0, server.Balance("10001", "chips"));
			economy.TearDown();

			economy = Start(server.baseUrl + "/economy/");
			Assert.True(recorder.Has("TransactionFinished bonus-1"));
			Assert.Equal(500, server.Balance("10001", "chips"));
			Assert.Equal(500, economy.GetBalance("chips"));
		}

		/// <summary>Notes the Windows store bridge's callbacks.</summary>
		private class BridgeRecorder : WindowsStoreFrontListener
		{
			public readonly List<string> calls = new List<string>();
			public void OnPurchaseInitiated(string json) { calls.Add("initiated " + json); }
			public void OnPurchaseSuccess(string json) { calls.Add("success " + json); }
			public void OnPurchaseCancelled(string json) { calls.Add("cancelled " + json); }
			public void OnItemInfoFetchCompleted(string json) { calls.Add("items " + json); }
			public void OnPurchaseError(string json) { calls.Add("error " + json); }
			public void OnPurchaseRestoreInitiated(string json) { calls.Add("restoreInitiated"); }
			public void OnPurchaseRestoreCompleted(string json) { calls.Add("restored " + json); }
			public void OnPurchaseRestoreError(string json) { calls.Add("restoreError " + json); }
		}

		[Fact]
		public void TheWindowsStoreBridgeReachesTheStoreAndReportsEachOutcome()
		{
			BridgeRecorder listener = new BridgeRecorder();
			WindowsInAppPurchaseStoreFront bridge = new WindowsInAppPurchaseStoreFront(listener);
			WindowsInAppPurchaseStoreFront.USE_SIMULATOR = true;
			try
			{
				CurrentAppSimulator.store = new PayingStore();
				CurrentAppSimulator.store.products[Sku] = new KeyValuePair<string, decimal>("1000 Chips", 0.99m);

				bridge.UpdateItemPrices(new List<string> { Sku, "chips.unknown" });
				Assert.Equal("items {\"items\":[{\"sku\":\"" + Sku + "\",\"name\":\"1000 Chips\",\"price\":\"$0.99\"}]}", listener.calls[0]);

				bridge.Purchase(Sku, null, null);
				Assert.StartsWith("initiated", listener.calls[1]);
				Assert.StartsWith("success", listener.calls[2]);
				string transactionId = CurrentAppSimulator.store.unfulfilled[0].TransactionId.ToString();
				Assert.Contains(transactionId, listener.calls[2]);

				bridge.RestorePurchases();
				Assert.Equal("restoreInitiated", listener.calls[3]);
				Assert.Contains(transactionId, listener.calls[4]);

				bridge.ClosePurchase(Sku, transactionId);
				Assert.Empty(CurrentAppSimulator.store.unfulfilled);

				WindowsInAppPurchaseStoreFront.USE_SIMULATOR = false;
				bridge.Purchase(Sku, null, null);
				Assert.StartsWith("cancelled", listener.calls[6]);
			}
			finally
			{
				WindowsInAppPurchaseStoreFront.USE_SIMULATOR = false;
				CurrentAppSimulator.store = new StoreBackEnd();
			}
		}
	}
}
