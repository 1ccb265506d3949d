/*
 * A purchase paid in virtual currency, adding an item SKU and its Price.
 */
namespace Economy
{
  /// <summary>
  /// Records a purchase paid in virtual currency. The constructor copies the item's SKU and keeps
  /// the price passed in, which need not match any price on the item. ToDictionary emits the sku,
  /// item code and quantity but leaves the price out.
  /// </summary>
  public class VirtualPurchase : Purchase
  {
    private string itemSku;
    private Price itemPrice;
    
    public VirtualPurchase(Item item, Price price, long quantity) : base(item, quantity)
    {
      this.ItemSku = item.Sku;
      this.ItemPrice = price;
    }

    public override System.Collections.Generic.Dictionary<string, object> ToDictionary()
    {
      System.Collections.Generic.Dictionary<string, object> data = new System.Collections.Generic.Dictionary<string, object>();
      data["sku"] = this.ItemSku;
      data["itemCode"] = this.ItemCode;
      data["quantity"] = this.Quantity;
      return data;
    }

    public string ItemSku { private set; get; }
    
    public Price ItemPrice { private set; get; }
  }
}
