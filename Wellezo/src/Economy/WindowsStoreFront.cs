/*
 * The store front of the Windows store: it drives the Windows store bridge and turns the bridge's
 * JSON callbacks into the economy manager's purchase steps.
 */
using System.Collections.Generic;
using Economy.Utils;

namespace Economy
{
	public class WindowsStoreFront : AbstractStoreFront, WindowsStoreFrontListener
	{
		private WindowsInAppPurchaseStoreFront store;
		private readonly Dictionary<string, RealMoneyPurchase> purchasesInProgress = new Dictionary<string, RealMoneyPurchase>();

		public override void Initialize()
		{
			store = new WindowsInAppPurchaseStoreFront(this);
		}

		public override void Startup()
		{
		}

		public override void UpdateItemPrices(List<string> itemSkus)
		{
			store.UpdateItemPrices(itemSkus);
		}

		public override void OnDestroy()
		{
			if (store != null) {
				store.Destroy();
			}
		}

		public override void Purchase(Item item, Dictionary<string, object> additionalProperties, string trackingId)
		{
			lock (purchasesInProgress) {
				purchasesInProgress[item.Sku] = new RealMoneyPurchase(item, 1, trackingId);
			}
			store.Purchase(item.Sku, item.VariantCode, additionalProperties);
		}

		public override void ClosePurchase(RealMoneyPurchase purchase)
		{
			store.ClosePurchase(purchase.ItemSku, purchase.TransactionIdentifier);
		}

		public override void RestoreNonConsumablePurchases()
		{
			store.RestorePurchases();
		}

		public override void EnableLogging()
		{
			store.EnableLogging();
		}

		public void OnPurchaseInitiated(string json)
		{
		}

		public void OnPurchaseSuccess(string json)
		{
			Dictionary<string, object> result = (Dictionary<string, object>)EconomyJson.Parse(json);
			RealMoneyPurchase purchase = TakePurchase(result);
			if (purchase != null) {
				purchase.SetReceipt(EconomyJson.GetString(result, "transactionId"), EconomyJson.GetString(result, "receipt"), null);
				EconomyManager.Instance.HandlePendingPurchase(purchase, purchase.TrackingId);
			}
		}

		public void OnPurchaseCancelled(string json)
		{
			EconomyManager.Instance.HandleCancelledPurchase(EconomyJson.GetString((Dictionary<string, object>)EconomyJson.Parse(json), "sku"));
			TakePurchase((Dictionary<string, object>)EconomyJson.Parse(json));
		}

		public void OnItemInfoFetchCompleted(string json)
		{
			Dictionary<string, string> names = new Dictionary<string, string>();
			Dictionary<string, string> prices = new Dictionary<string, string>();
			foreach (object entry in (List<object>)((Dictionary<string, object>)EconomyJson.Parse(json))["items"]) {
				Dictionary<string, object> item = (Dictionary<string, object>)entry;
				string sku = EconomyJson.GetString(item, "sku");
				names[sku] = EconomyJson.GetString(item, "name");
				prices[sku] = EconomyJson.GetString(item, "price");
			}
			EconomyManager.Instance.LocalStorage.UpdateItemsFromPaymentProvider(names, new Dictionary<string, string>(), prices);
		}

		public void OnPurchaseError(string json)
		{
			RealMoneyPurchase purchase = TakePurchase((Dictionary<string, object>)EconomyJson.Parse(json));
			if (purchase != null) {
				EconomyManager.Instance.HandleFailedPurchase(purchase);
			}
		}

		public void OnPurchaseRestoreInitiated(string json)
		{
			EconomyManager.Instance.HandleRestoreInitiated();
		}

		public void OnPurchaseRestoreCompleted(string json)
		{
		}

		public void OnPurchaseRestoreError(string json)
		{
			EconomyManager.Instance.HandleRestoreError(EconomyJson.GetString((Dictionary<string, object>)EconomyJson.Parse(json), "error"));
		}

		private RealMoneyPurchase TakePurchase(Dictionary<string, object> result)
		{
			string sku = EconomyJson.GetString(result, "sku");
			RealMoneyPurchase purchase;
			lock (purchasesInProgress) {
				if (purchasesInProgress.TryGetValue(sku, out purchase)) {
					purchasesInProgress.Remove(sku);
				}
			}
			return purchase;
		}
	}
}
