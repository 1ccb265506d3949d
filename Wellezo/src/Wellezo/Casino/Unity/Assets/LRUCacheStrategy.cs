/*
 * Caps a disk cache category at a byte budget and, after each added file, has the manifest free
 * entries with the oldest timestamps first until the category fits. The budget, category and
 * target path come from a constructor argument or a config dictionary. The manifest does the
 * freeing, given the category, target path, byte amount and an ordering.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.Assets
{
  [CacheStrategy("LRU")]
  public class LRUCacheStrategy : ICacheStrategy
  {
    #region constants
    /// <summary>
    /// The default budget is 2,097,152 bytes (2 MB). It is used by the parameterless constructor,
    /// and when the config is null or has no "maximumSize".
    /// </summary>
    private const long DefaultSize = 1024L * 1024L * 2L;
    // The name of this strategy when used for reporting.
    public const string Name = "LRU";
    #endregion

    #region fields
    private long m_maximumSize;
    #endregion

    #region constructors
    public LRUCacheStrategy() : this(DefaultSize)
    {
    }

    public LRUCacheStrategy(long requestedMaximumSize)
    {
      m_maximumSize = requestedMaximumSize;
    }

    public LRUCacheStrategy(Wellezo.Casino.Utility.CheckableDictionary config)
      : this((config == null) ? DefaultSize : config.GetChecked<long>("maximumSize", DefaultSize))
    {
      if (config != null)
      {
        category = config.GetChecked<string>("category", null);
        targetPath = config.GetChecked<string>("targetPath", null);
      }
    }
    #endregion

    #region properties
    public long maximumSize
    {
      get { return m_maximumSize; }
      protected set { m_maximumSize = value; }
    }

    public string category { get; set; }

    public string targetPath { get; set; }
    #endregion

    #region methods
    public void OnFileAdded(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest)
    {
      // Asks for the amount by which the category exceeds the budget; for example, 2.5 MB stored
      // against 2 MB asks for 0.5 MB. Under budget, the amount passed is zero or negative.
      FreeDiskSpace(cacheManifest.GetCategorySize(category) - maximumSize, cacheManifest);
    }

    public bool IsOKToCacheFile(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest)
    {
      // A single file larger than the whole budget is refused.
      return newEntry.size <= maximumSize;
    }

    public bool IsOKToLoadFile(DiskCache.CacheEntry cacheEntry, DiskCacheManifest cacheManifest)
    {
      return true;
    }

    /// <summary>
    /// Frees the least recently used files first.
    /// </summary>
    public long FreeDiskSpace(long minimumAmountRequired, DiskCacheManifest cacheManifest)
    {
      // Compares entries by ascending timestamp, so the oldest go first.
      return cacheManifest.FreeEntries(category, targetPath, minimumAmountRequired, (x, y) => x.timestamp.CompareTo(y.timestamp));
    }
    #endregion
  }
}
