/*
 * A purchase paid in virtual currency, adding an item SKU and its Price.
 */
namespace Economy
{
  public class VirtualPurchase : Purchase
  {
    private string itemSku;
    private Price itemPrice;
    
    public string ItemSku { private set; get; }
    
    public Price ItemPrice { private set; get; }
  }
}
