/*
 * A tracking event that records one purchase attempt. It stores the purchase id, item code,
 * variant and SKU, a timestamp plus first and last occurrence, error counts keyed by string,
 * storefront, locale, count and quantity, total and localized prices, the localized currency code,
 * receipt data, a screen response and account adjustments. Every property can only be set, so the
 * values are read back only by this class's own code. AddEventToQueue overrides the TrackingEvent
 * hook.
 */
using System.Collections.Generic;

namespace Economy
{
  public class PurchaseTrackingEvent : TrackingEvent
  {
    private string purchaseId;
    private string itemCode;
    private string itemVariant;
    private string itemSku;
    private string timestamp;
    private string occurredFirst;
    private string occurredLast;
    /// <summary>
    /// Errors as counts keyed by string, so repeated errors of one kind add up under one key.
    /// </summary>
    private Dictionary<string, int> errors;
    private string storefrontId;
    private string locale;
    /// <summary>
    /// count and quantity are separate ints: how many times the event occurred, and how many units
    /// were bought.
    /// </summary>
    private int count;
    private int quantity;
    private string totalPriceAmount;
    private string localizedTotalPriceAmount;
    private string localizedUnitPriceCurrencyCode;
    private string receiptData;
    private string screenResponse;
    private List<AccountAdjustmentRecord> adjustments;
    private string LOG_TAG;
    
    /// <summary>
    /// Private setter-only, so only this class can attach adjustments.
    /// </summary>
    private List<AccountAdjustmentRecord> Adjustments { set { adjustments = value; } }
    
    public string Locale { set { locale = value; } }
    
    public string TotalPriceAmount { set { totalPriceAmount = value; } }
    
    public string LocalizedTotalPriceAmount { set { localizedTotalPriceAmount = value; } }
    
    public string LocalizedUnitPriceCurrencyCode { set { localizedUnitPriceCurrencyCode = value; } }
    
    public string ReceiptData { set { receiptData = value; } }
    
    public string PurchaseId { set { purchaseId = value; } }
    
    public string ItemCode { set { itemCode = value; } }
    
    public string ItemVariant { set { itemVariant = value; } }
    
    public string ItemSku { set { itemSku = value; } }
    
    public string Timestamp { set { timestamp = value; } }
    
    public string OccurredFirst { set { occurredFirst = value; } }
    
    public string OccurredLast { set { occurredLast = value; } }
    
    public Dictionary<string, int> Errors { set { errors = value; } }
    
    public string StorefrontId { set { storefrontId = value; } }
    
    public int Count { set { count = value; } }
    
    public int Quantity { set { quantity = value; } }
    
    public string ScreenResponse { set { screenResponse = value; } }
    
    public PurchaseTrackingEvent(string purchaseId, Dictionary<string, object> xData) : base(EventType.Purchase, purchaseId, xData, EventClassification.Normal, System.DateTime.UtcNow)
    {
      this.purchaseId = purchaseId;
    }

    public override Dictionary<string, object> ToDictionary()
    {
      Dictionary<string, object> data = new Dictionary<string, object>();
      data["purchaseId"] = this.purchaseId;
      data["itemCode"] = this.itemCode;
      data["itemVariant"] = this.itemVariant;
      data["itemSku"] = this.itemSku;
      data["timestamp"] = this.timestamp;
      data["storefrontId"] = this.storefrontId;
      data["locale"] = this.locale;
      data["count"] = this.count;
      data["quantity"] = this.quantity;
      data["totalPriceAmount"] = this.totalPriceAmount;
      data["localizedTotalPriceAmount"] = this.localizedTotalPriceAmount;
      data["localizedUnitPriceCurrencyCode"] = this.localizedUnitPriceCurrencyCode;
      data["screenResponse"] = this.screenResponse;
      return data;
    }

    public override void AddEventToQueue()
    {
    }
  }
}
