using UnityEngine;

namespace Wellezo.Casino.Unity.Assets
{
  [CacheStrategy("LRU")]
  public class LRUCacheStrategy : ICacheStrategy
  {
    #region constants
    private const long DefaultSize = 1024L * 1024L * 2L;
    // The name of this strategy when used for reporting.
    public const string Name = "LRU";
    #endregion

    #region fields
    private long m_maximumSize;
    #endregion

    #region constructors
    public LRUCacheStrategy()
    {
    }

    public LRUCacheStrategy(long requestedMaximumSize)
    {
    }

    public LRUCacheStrategy(Wellezo.Casino.Utility.CheckableDictionary config)
    {
    }
    #endregion

    #region properties
    public long maximumSize
    {
      get { return m_maximumSize; }
      protected set {}
    }
    #endregion

    #region methods
    public void OnFileAdded(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest)
    {
    }
    #endregion
  }
}
