/*
 * A time-bounded group of catalog items. It has a code, name, description and extra data, plus
 * release and expiry times. Items are held in two lists, originals and overrides, and are added
 * one at a time or replaced as a whole list.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public class Campaign
  {
    private string code;
    private string name;
    private string description;
    private Dictionary<string, object> xData;
    private List<Item> originalItems;
    private List<Item> overrideItems;
    
    public Campaign(string code, Dictionary<string, object> xData, string name, string description, DateTime releasesAt, DateTime expiresAt)
    {
      this.Code = code;
      this.XData = xData;
      this.Name = name;
      this.Description = description;
      this.ReleasesAt = releasesAt;
      this.ExpiresAt = expiresAt;
      this.OriginalItems = new List<Item>();
      this.OverrideItems = new List<Item>();
    }
    
    public string Code { private set; get; }
    
    public string Name { private set; get; }
    
    public string Description { private set; get; }
    
    public Dictionary<string, object> XData { private set; get; }
    
    public List<Item> OriginalItems { private set; get; }
    
    public List<Item> OverrideItems { private set; get; }
    
    /// <summary>
    /// ReleasesAt and ExpiresAt are set only through the constructor, because their setters are
    /// private.
    /// </summary>
    public DateTime ReleasesAt { private set; get; }
    
    public DateTime ExpiresAt { private set; get; }
    
    public void AddItem(Item item)
    {
      this.OriginalItems.Add(item);
      item.Campaign = this;
    }
    
    public void SetItems(List<Item> items)
    {
      this.OriginalItems = new List<Item>();
      foreach (Item item in items)
      {
        this.AddItem(item);
      }
    }
  }
}
