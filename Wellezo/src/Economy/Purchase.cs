/*
 * Base for purchases. It holds the bought item's code, variant code, name, description and extra
 * data, a long quantity, a timestamp, a transaction identifier and a restore flag. One constructor
 * takes an identifier and variant code, one takes an Item and a quantity, and one takes every
 * value. Subclasses must supply ToDictionary. TransactionIdentifier is the only property with a
 * public setter, so it can be assigned after the purchase exists.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public abstract class Purchase
  {
    protected string itemCode;
    protected string itemVariantCode;
    protected string itemName;
    protected string itemDescription;
    /// <summary>
    /// long, so quantities past the int range fit.
    /// </summary>
    protected long quantity;
    private string transactionIdentifier;
    protected Dictionary<string, object> itemXData;
    private bool restore;
    
    /// <summary>
    /// Every concrete purchase must supply its own dictionary form.
    /// </summary>
    public abstract Dictionary<string, object> ToDictionary();
    
    public Purchase(string transactionIdentifier, string itemVariantCode)
    {
      this.TransactionIdentifier = transactionIdentifier;
      this.ItemVariantCode = itemVariantCode;
      this.Timestamp = DateTime.UtcNow;
    }
    
    public Purchase(Item item, long quantity)
    {
      this.ItemCode = item.Code;
      this.ItemVariantCode = item.VariantCode;
      this.ItemName = item.Name;
      this.ItemDescription = item.Description;
      this.ItemXData = item.XData;
      this.Quantity = quantity;
      this.Timestamp = DateTime.UtcNow;
    }
    
    public Purchase(string itemDescription, string itemCode, string itemVariantCode, string itemName, Dictionary<string, object> itemXData, long quantity, DateTime timestamp, string transactionIdentifier, bool restore)
    {
      this.ItemDescription = itemDescription;
      this.ItemCode = itemCode;
      this.ItemVariantCode = itemVariantCode;
      this.ItemName = itemName;
      this.ItemXData = itemXData;
      this.Quantity = quantity;
      this.Timestamp = timestamp;
      this.TransactionIdentifier = transactionIdentifier;
      this.IsRestore = restore;
    }
    
    public string ItemCode { private set; get; }
    
    public string ItemVariantCode { private set; get; }
    
    public string ItemName { private set; get; }
    
    public string ItemDescription { private set; get; }
    
    public long Quantity { private set; get; }
    
    public DateTime Timestamp { private set; get; }
    
    public string TransactionIdentifier { set; get; }
    
    public Dictionary<string, object> ItemXData { private set; get; }
    
    public bool IsRestore { private set; get; }
  }
}
