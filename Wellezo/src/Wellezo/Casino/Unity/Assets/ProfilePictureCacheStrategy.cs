using UnityEngine;

namespace Wellezo.Casino.Unity.Assets
{
  public class ProfilePictureCacheStrategy : ExpiringCacheStrategy
  {
    #region constants
    // Max of 2MB for the profile picture cache.
    private const int CacheMaximumSize = 1024 * 1024 * 2;
    // Default cache time is 1 day (in seconds).
    private const long DefaultCacheExpirationTime = (long) 1 * (long) 60 * (long) 60 * (long) 24;

    // Track whether the cache strategy has been registered with the cache strategy factory.
    private static bool CacheStrategyRegistered = false;

    public static string Name = null;
    #endregion

    public ProfilePictureCacheStrategy() : base(CacheMaximumSize, DefaultCacheExpirationTime)
    {
    }

    #region methods

    /**
     * Registers this cache strategy with the cache strategy factory.
     */
    public static void RegisterCacheStrategy()
    {
    }
    #endregion
  }
}
