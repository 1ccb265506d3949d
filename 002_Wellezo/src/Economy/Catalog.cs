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
    }
    
    public Catalog(List<Category> categories, List<Campaign> campaigns, List<Item> items, List<Experiment> experiments)
    {
    }
    
    public Catalog(List<Category> categories, List<Campaign> campaigns, List<Item> originalItems, List<Item> overrideItems, List<Experiment> experiments)
    {
    }
    
    public void Clear()
    {
    }
  }
}
