/*
 * The catalog root: categories, campaigns and experiments keyed by string, and items kept as
 * separate original and override lists. One constructor takes a single item list and another takes
 * originals and overrides apart.
 */
using System.Collections.Generic;

namespace Economy
{
  public class Catalog
  {
    public const string INCENTIVE_CATEGORY = "com.wellezo.economy.incentives";
    /// <summary>
    /// Same text as INCENTIVE_CATEGORY. REWARD_AD_ITEM_PREFIX extends this string, so any code that
    /// matches the reward ad prefix also matches this one. A prefix test against this constant
    /// catches reward ad items too.
    /// </summary>
    public const string INCENTIVE_UPGRADE_ITEM_PREFIX = "com.wellezo.economy.incentives";
    public const string REWARD_AD_ITEM_PREFIX = "com.wellezo.economy.incentives.ad";
    private List<Item> originalItems;
    private List<Item> overrideItems;
    private Dictionary<string, Campaign> campaigns;
    private Dictionary<string, Category> categories;
    private Dictionary<string, Experiment> experiments;
    
    public Catalog()
    {
      this.originalItems = new List<Item>();
      this.overrideItems = new List<Item>();
      this.campaigns = new Dictionary<string, Campaign>();
      this.categories = new Dictionary<string, Category>();
      this.experiments = new Dictionary<string, Experiment>();
    }
    
    public Catalog(List<Category> categories, List<Campaign> campaigns, List<Item> items, List<Experiment> experiments) : this(categories, campaigns, items, new List<Item>(), experiments)
    {
    }
    
    public Catalog(List<Category> categories, List<Campaign> campaigns, List<Item> originalItems, List<Item> overrideItems, List<Experiment> experiments) : this()
    {
      foreach (Category category in categories)
      {
        this.categories[category.Code] = category;
      }
      foreach (Campaign campaign in campaigns)
      {
        this.campaigns[campaign.Code] = campaign;
      }
      foreach (Experiment experiment in experiments)
      {
        this.experiments[experiment.Name] = experiment;
      }
      foreach (Item item in originalItems)
      {
        this.originalItems.Add(item);
        Category category;
        if (item.CategoryCode != null && this.categories.TryGetValue(item.CategoryCode, out category))
        {
          category.AddItem(item);
        }
        Campaign campaign;
        if (item.CampaignCode != null && this.campaigns.TryGetValue(item.CampaignCode, out campaign))
        {
          campaign.AddItem(item);
        }
      }
      this.overrideItems.AddRange(overrideItems);
    }
    
    /// <summary>
    /// The catalog's items; an override item stands in for the original of the same SKU.
    /// </summary>
    public List<Item> Items
    {
      get
      {
        List<Item> items = new List<Item>(this.overrideItems);
        foreach (Item item in this.originalItems)
        {
          if (this.GetOverride(item.Sku) == null)
          {
            items.Add(item);
          }
        }
        return items;
      }
    }

    /// <summary>
    /// The item sold under a SKU, or null when the catalog has none.
    /// </summary>
    public Item GetItem(string sku)
    {
      return this.GetOverride(sku) ?? this.originalItems.Find(delegate(Item item) { return item.Sku == sku; });
    }

    private Item GetOverride(string sku)
    {
      return this.overrideItems.Find(delegate(Item item) { return item.Sku == sku; });
    }

    public void Clear()
    {
      this.originalItems.Clear();
      this.overrideItems.Clear();
      this.campaigns.Clear();
      this.categories.Clear();
      this.experiments.Clear();
    }
  }
}
