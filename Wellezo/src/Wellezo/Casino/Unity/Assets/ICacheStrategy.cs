/*
 * Cache policy for one category and target path. It decides, against the manifest, whether a new
 * entry may be stored or a stored one loaded, is told when a file is added, and frees space on
 * request.
 */
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Casino.Unity.Assets
{
     /// <summary>
	 /// It is a cache strategy interface        
     /// </summary>
     public interface ICacheStrategy 
     {
        string category { get; }
        string targetPath { get;}

        bool IsOKToCacheFile(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest);

        bool IsOKToLoadFile(DiskCache.CacheEntry cacheEntry, DiskCacheManifest cacheManifest);

        void OnFileAdded(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest);

        long FreeDiskSpace(long minimumAmountRequired, DiskCacheManifest cacheManifest);
     }
}
