using System;
using System.Collections.Generic;
using Economy.Utils;
using Windows.ApplicationModel.Store;

namespace Economy
{

    /// <summary>
    /// Windows store
    /// </summary>
    public class WindowsInAppPurchaseStoreFront
    {
        public static bool USE_SIMULATOR;

        private WindowsStoreFrontListener listener;
        private bool logging;

        public WindowsInAppPurchaseStoreFront(WindowsStoreFrontListener storeFrontListener)
        {
            listener = storeFrontListener;
        }

        static WindowsInAppPurchaseStoreFront()
        {
            USE_SIMULATOR = false;
        }

        public void Purchase(string itemSku, string variantCode, Dictionary<string, object> additionalProperties)
        {
            OnStore(delegate {
                Dictionary<string, object> result = new Dictionary<string, object>();
                result["sku"] = itemSku;
                result["variantCode"] = variantCode;
                Report(listener.OnPurchaseInitiated, result);
                PurchaseResults purchase;
                try {
                    purchase = USE_SIMULATOR ? CurrentAppSimulator.RequestProductPurchaseAsync(itemSku).Result : CurrentApp.RequestProductPurchaseAsync(itemSku).Result;
                } catch (Exception e) {
                    result["error"] = e.Message;
                    Report(listener.OnPurchaseError, result);
                    return;
                }
                result["status"] = purchase.Status.ToString();
                if (purchase.Status == ProductPurchaseStatus.Succeeded) {
                    result["transactionId"] = purchase.TransactionId.ToString();
                    result["receipt"] = purchase.ReceiptXml;
                    Report(listener.OnPurchaseSuccess, result);
                } else if (purchase.Status == ProductPurchaseStatus.NotPurchased) {
                    Report(listener.OnPurchaseCancelled, result);
                } else {
                    Report(listener.OnPurchaseError, result);
                }
            });
        }

        public void ClosePurchase(string itemSku, string transactionId)
        {
            OnStore(delegate {
                Guid id = new Guid(transactionId);
                FulfillmentResult result = USE_SIMULATOR ? CurrentAppSimulator.ReportConsumableFulfillmentAsync(itemSku, id).Result : CurrentApp.ReportConsumableFulfillmentAsync(itemSku, id).Result;
                Log("ClosePurchase " + itemSku + ": " + result);
            });
        }

        public void UpdateItemPrices(List<string> itemSkus)
        {
            OnStore(delegate {
                ListingInformation listing = USE_SIMULATOR ? CurrentAppSimulator.LoadListingInformationByProductIdsAsync(itemSkus).Result : CurrentApp.LoadListingInformationByProductIdsAsync(itemSkus).Result;
                List<object> items = new List<object>();
                foreach (ProductListing product in listing.ProductListings.Values) {
                    Dictionary<string, object> item = new Dictionary<string, object>();
                    item["sku"] = product.ProductId;
                    item["name"] = product.Name;
                    item["price"] = product.FormattedPrice;
                    items.Add(item);
                }
                Dictionary<string, object> result = new Dictionary<string, object>();
                result["items"] = items;
                Report(listener.OnItemInfoFetchCompleted, result);
            });
        }

        public void RestorePurchases()
        {
            OnStore(delegate {
                Report(listener.OnPurchaseRestoreInitiated, new Dictionary<string, object>());
                IReadOnlyList<UnfulfilledConsumable> unfulfilled;
                try {
                    unfulfilled = USE_SIMULATOR ? CurrentAppSimulator.GetUnfulfilledConsumablesAsync().Result : CurrentApp.GetUnfulfilledConsumablesAsync().Result;
                } catch (Exception e) {
                    Dictionary<string, object> error = new Dictionary<string, object>();
                    error["error"] = e.Message;
                    Report(listener.OnPurchaseRestoreError, error);
                    return;
                }
                List<object> purchases = new List<object>();
                foreach (UnfulfilledConsumable consumable in unfulfilled) {
                    Dictionary<string, object> purchase = new Dictionary<string, object>();
                    purchase["sku"] = consumable.ProductId;
                    purchase["transactionId"] = consumable.TransactionId.ToString();
                    purchases.Add(purchase);
                }
                Dictionary<string, object> result = new Dictionary<string, object>();
                result["purchases"] = purchases;
                Report(listener.OnPurchaseRestoreCompleted, result);
            });
        }

        public void EnableLogging()
        {
            logging = true;
        }

        public void Destroy()
        {
            listener = null;
        }

        private static void OnStore(Action call)
        {
            WindowsInAppPurchaseDispatcher.Run(WindowsInAppPurchaseDispatcher.InvokeOnUIThread, call);
        }

        private void Report(Action<string> callback, Dictionary<string, object> result)
        {
            string json = EconomyJson.ToJson(result);
            Log(json);
            WindowsInAppPurchaseDispatcher.Run(WindowsInAppPurchaseDispatcher.InvokeOnAppThread, delegate { callback(json); });
        }

        private void Log(string message)
        {
            if (logging) {
                UnityEngine.Debug.Log("WindowsInAppPurchaseStoreFront: " + message);
            }
        }
    }
}
