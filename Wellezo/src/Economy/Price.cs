/*
 * An amount in a named currency, with a flag that marks real money against virtual currency and a
 * settable display string.
 */
namespace Economy
{
  public class Price
  {
    /// <summary>
    /// decimal keeps base-ten amounts exact: 0.99 is stored as 0.99, with no binary rounding.
    /// </summary>
    private decimal val;
    private string currencyCode;
    private bool realMoney;
    private string displayPrice;
    
    public Price(decimal val, string currencyCode)
    {
      this.Value = val;
      this.CurrencyCode = currencyCode;
    }
    
    public Price(decimal val, string currencyCode, bool realMoney)
    {
      this.Value = val;
      this.CurrencyCode = currencyCode;
      this.IsRealMoney = realMoney;
    }
    
    public Price(Price price)
    {
      this.Value = price.Value;
      this.CurrencyCode = price.CurrencyCode;
      this.IsRealMoney = price.IsRealMoney;
      this.DisplayPrice = price.DisplayPrice;
    }
    
    public decimal Value { private set; get; }
    
    public string CurrencyCode { private set; get; }
    
    public bool IsRealMoney { private set; get; }
    
    /// <summary>
    /// Public setter, so a store-formatted text can be attached after construction.
    /// </summary>
    public string DisplayPrice { set; get; }
  }
}
