/*
 * A sellable catalog item. For most values it keeps a current and an original copy: SKU, real
 * price, localized price, virtual prices, account adjustments and the "price from payment source"
 * flag. Current values can be compared with, or reset to, their originals. It records whether real
 * and virtual purchase are each required and available, and it links to its category and campaign
 * both by code and by object. After construction, only the payment-source setters change it:
 * localized price as a Price or a string, original localized price in both forms, localized name
 * and localized description. Category and Campaign are the exceptions, because they have public
 * setters.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public class Item
  {
    private Stereotype stereotype;
    private string sku;
    private string originalSku;
    /// <summary>
    /// Price is the real money price. LocalizedPrice is its form in the store's locale, and each
    /// has an original counterpart.
    /// </summary>
    private Price price;
    private Price localizedPrice;
    private Price originalPrice;
    private Price originalLocalizedPrice;
    private string code;
    private string name;
    private string description;
    private bool original;
    /// <summary>
    /// Real and virtual purchase each have a required flag and an available flag, so an item can
    /// offer both paths at once.
    /// </summary>
    private bool realPurchaseRequired;
    private bool realPurchaseAvailable;
    private bool virtualPurchaseRequired;
    private bool virtualPurchaseAvailable;
    private Category category;
    private string categoryCode;
    private Campaign campaign;
    private string campaignCode;
    private string variantCode;
    private string variantName;
    private string variantDescription;
    private List<string> tags;
    private Dictionary<string, object> xData;
    /// <summary>
    /// Account adjustments applied when the item is bought, with the original list kept next to it.
    /// </summary>
    private List<AccountAdjustmentRecord> adjustments;
    private List<AccountAdjustmentRecord> originalAdjustments;
    /// <summary>
    /// A list, so an item can carry virtual prices in more than one currency.
    /// </summary>
    private List<Price> virtualPrices;
    private List<Price> originalVirtualPrices;
    private bool free;
    private bool deleted;
    /// <summary>
    /// An int the catalog can sort items by.
    /// </summary>
    private int priority;
    private bool priceFromPaymentSource;
    private bool originalPriceFromPaymentSource;
    
    public Item()
    {
    }
    
    public Item(List<AccountAdjustmentRecord> adjustments, string sku, string originalSku, Stereotype stereotype, Price realPrice, Price defaultRealPrice, Price localizedRealPrice, Price defaultLocalizedRealPrice, string code, string name, string description, List<Price> virtualPrices, List<Price> defaultVirtualPrices, bool realPurchaseRequired, bool realPurchaseAvailable, bool virtualPurchaseRequired, bool virtualPurchaseAvailable, string categoryCode, string campaignCode, string variantCode, string variantName, string variantDescription, List<string> tags, Dictionary<string, object> userMetaData, bool free, DateTime updatedAt, int priority, bool deleted, bool original, List<AccountAdjustmentRecord> originalAdjustments)
    {
      this.Adjustments = adjustments;
      this.Sku = sku;
      this.OriginalSku = originalSku;
      this.Stereotype = stereotype;
      this.Price = realPrice;
      this.OriginalPrice = defaultRealPrice;
      this.LocalizedPrice = localizedRealPrice;
      this.OriginalLocalizedPrice = defaultLocalizedRealPrice;
      this.Code = code;
      this.Name = name;
      this.Description = description;
      this.VirtualPrices = virtualPrices;
      this.OriginalVirtualPrices = defaultVirtualPrices;
      this.RealPurchaseRequired = realPurchaseRequired;
      this.RealPurchaseAvailable = realPurchaseAvailable;
      this.VirtualPurchaseRequired = virtualPurchaseRequired;
      this.VirtualPurchaseAvailable = virtualPurchaseAvailable;
      this.CategoryCode = categoryCode;
      this.CampaignCode = campaignCode;
      this.VariantCode = variantCode;
      this.VariantName = variantName;
      this.VariantDescription = variantDescription;
      this.Tags = tags;
      this.XData = userMetaData;
      this.IsFree = free;
      this.UpdatedAt = updatedAt;
      this.Priority = priority;
      this.IsDeleted = deleted;
      this.IsOriginal = original;
      this.OriginalAdjustments = originalAdjustments;
    }
    
    public Stereotype Stereotype { private set; get; }
    
    public string Sku { private set; get; }
    
    public string OriginalSku { private set; get; }
    
    public Price Price { private set; get; }
    
    public Price LocalizedPrice { private set; get; }
    
    public Price OriginalPrice { private set; get; }
    
    public Price OriginalLocalizedPrice { private set; get; }
    
    public string Code { private set; get; }
    
    public string Name { private set; get; }
    
    public string Description { private set; get; }
    
    public bool IsOriginal { private set; get; }
    
    public bool RealPurchaseRequired { private set; get; }
    
    public bool RealPurchaseAvailable { private set; get; }
    
    public bool VirtualPurchaseRequired { private set; get; }
    
    public bool VirtualPurchaseAvailable { private set; get; }
    
    /// <summary>
    /// Public setter, unlike CategoryCode: the object link is assigned after construction, while
    /// the code stays fixed.
    /// </summary>
    public Category Category { set; get; }
    
    public string CategoryCode { private set; get; }
    
    public Campaign Campaign { set; get; }
    
    public string CampaignCode { private set; get; }
    
    public string VariantCode { private set; get; }
    
    public string VariantName { private set; get; }
    
    public string VariantDescription { private set; get; }
    
    public List<string> Tags { private set; get; }
    
    public Dictionary<string, object> XData { private set; get; }
    
    public List<AccountAdjustmentRecord> Adjustments { private set; get; }
    
    public List<AccountAdjustmentRecord> OriginalAdjustments { private set; get; }
    
    public List<Price> VirtualPrices { private set; get; }
    
    public List<Price> OriginalVirtualPrices { private set; get; }
    
    public bool IsFree { private set; get; }
    
    public bool IsDeleted { private set; get; }
    
    public DateTime UpdatedAt { private set; get; }
    
    public int Priority { private set; get; }
    
    public bool IsPriceFromPaymentSource { private set; get; }
    
    public bool IsOriginalPriceFromPaymentSource { private set; get; }
    
    /// <summary>
    /// Takes a Price. The string overload below accepts a store-formatted price text instead.
    /// </summary>
    public void SetLocalizedPriceFromPaymentSource(Price price)
    {
      this.LocalizedPrice = price;
      this.IsPriceFromPaymentSource = true;
    }
    
    public void SetLocalizedPriceFromPaymentSource(string price)
    {
      this.SetLocalizedPriceFromPaymentSource(new Price(this.LocalizedPrice ?? this.Price) { DisplayPrice = price });
    }
    
    /// <summary>
    /// Sets the original localized price, leaving the current LocalizedPrice alone.
    /// </summary>
    public void SetOriginalLocalizedPriceFromPaymentSource(Price price)
    {
      this.OriginalLocalizedPrice = price;
      this.IsOriginalPriceFromPaymentSource = true;
    }
    
    public void SetOriginalLocalizedPriceFromPaymentSource(string price)
    {
      this.SetOriginalLocalizedPriceFromPaymentSource(new Price(this.OriginalLocalizedPrice ?? this.Price) { DisplayPrice = price });
    }
    
    public void SetLocalizedNameFromPaymentSource(string localizedName)
    {
      this.Name = localizedName;
    }
    
    public void SetLocalizedDescriptionFromPaymentSource(string localizedDescription)
    {
      this.Description = localizedDescription;
    }
  }
}
