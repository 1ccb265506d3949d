using System.Collections.Generic;

namespace Economy
{
  /// <summary>
  /// A catalog category with a code, name, description and extra data. Like Campaign, it keeps
  /// original and override item lists, filled one item at a time or replaced with a list.
  /// </summary>
  public class Category
  {
    private string code;
    private string name;
    private string description;
    private Dictionary<string, object> xData;
    private List<Item> originalItems;
    private List<Item> overrideItems;
    
    public Category(string code, Dictionary<string, object> xData, string name, string description)
    {
      this.Code = code;
      this.XData = xData;
      this.Name = name;
      this.Description = description;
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
    /// AddItem adds one item, while SetItems takes a whole list in one call.
    /// </summary>
    public void AddItem(Item item)
    {
      this.OriginalItems.Add(item);
      item.Category = this;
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
