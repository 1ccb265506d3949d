/*
 * A purchase paid with real money. On top of Purchase's data it carries the SKU, the price and
 * localized price, receipt data and signature, developer payload, notification, receipt user,
 * request and tracking identifiers, and extra data. PopulatePurchaseFromItem takes an Item to fill
 * these from. PurchaseFinished can only be written.
 */
using System.Collections.Generic;

namespace Economy
{
  public class RealMoneyPurchase : Purchase
  {
    private string itemSku;
    private Price itemPrice;
    private Price itemLocalizedPrice;
    private string receiptData;
    private string receiptSignature;
    private string developerPayload;
    private string notificationId;
    private string receiptUser;
    private string requestId;
    private string trackingId;
    private Dictionary<string, object> xData;
    private bool purchaseFinished;
    
    public RealMoneyPurchase(Item item, long quantity, string trackingId) : base(item, quantity)
    {
      this.PopulatePurchaseFromItem(item);
      this.TrackingId = trackingId;
    }

    /// <summary>
    /// The store's answer: its transaction, receipt and signature.
    /// </summary>
    public void SetReceipt(string transactionIdentifier, string receiptData, string receiptSignature)
    {
      this.TransactionIdentifier = transactionIdentifier;
      this.ReceiptData = receiptData;
      this.ReceiptSignature = receiptSignature;
    }

    public override Dictionary<string, object> ToDictionary()
    {
      Dictionary<string, object> data = new Dictionary<string, object>();
      data["sku"] = this.ItemSku;
      data["itemCode"] = this.ItemCode;
      data["quantity"] = this.Quantity;
      data["transactionId"] = this.TransactionIdentifier;
      data["receipt"] = this.ReceiptData;
      data["signature"] = this.ReceiptSignature;
      data["trackingId"] = this.TrackingId;
      return data;
    }

    public string ItemSku { private set; get; }
    
    public Price ItemPrice { private set; get; }
    
    public Price ItemLocalizedPrice { private set; get; }
    
    public string ReceiptData { private set; get; }
    
    public string ReceiptSignature { private set; get; }
    
    public string DeveloperPayload { private set; get; }
    
    public string NotificationId { private set; get; }
    
    public string ReceiptUser { private set; get; }
    
    public string RequestId { private set; get; }
    
    public string TrackingId { private set; get; }
    
    public Dictionary<string, object> XData { private set; get; }
    
    /// <summary>
    /// Setter-only: the flag lands in the field, which only this class's code can read.
    /// </summary>
    public bool PurchaseFinished { set { purchaseFinished = value; } }
    
    public void PopulatePurchaseFromItem(Item item)
    {
      this.ItemSku = item.Sku;
      this.ItemPrice = item.Price;
      this.ItemLocalizedPrice = item.LocalizedPrice;
    }
  }
}
