using System.Collections.Generic;

namespace Economy
{

    /// <summary>
    /// Windows store
    /// </summary>
    public class WindowsInAppPurchaseStoreFront
    {
        public static bool USE_SIMULATOR;

        public WindowsInAppPurchaseStoreFront(WindowsStoreFrontListener storeFrontListener)
        {
        }

        static WindowsInAppPurchaseStoreFront()
        {
        }

        public void Purchase(string itemSku, string variantCode, Dictionary<string, object> additionalProperties)
        {
        }

        public void ClosePurchase(string itemSku, string transactionId)
        {
        }

        public void UpdateItemPrices(List<string> itemSkus)
        {
        }

        public void RestorePurchases()
        {
        }

        public void EnableLogging()
        {
        }

        public void Destroy()
        {
        }
    }
}
