using Wellezo.Core.Util;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Platform;

using Assert = UnityEngine.Assertions.Assert;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Asset manifest cache strategy.  A simple cache strategy that just maintains a cache size.
	/// </summary>
	[CacheStrategyAttribute("AssetManifest")]
	public class AssetManifestCacheStrategy : ICacheStrategy
	{
		private const long DefaultSize = 209715200L;
		
		/// <summary>
		/// Name of AssetManifestCacheStrategy cache strategy.
		/// </summary>
		public const string Name = "AssetManifest";
		
		/// <summary>
		/// Sets the maximum size the cache may be in bytes.
		/// </summary>
		/// <value>The maximum size the cache may be in bytes.</value>
		public long maximumSize
		{
			protected set;
			get;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AssetManifestCacheStrategy"/> class.
		/// </summary>
		public AssetManifestCacheStrategy()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AssetManifestCacheStrategy"/> class.
		/// </summary>
		/// <param name="requestedMaximumSize">The maximum size the cache may be in bytes.</param>
		public AssetManifestCacheStrategy(long requestedMaximumSize)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetManifestCacheStrategy"/> class.
		/// </summary>
		/// <param name="config">Checkable dictionary of parameters used to specify the cacheStrategy.</param>
		public AssetManifestCacheStrategy(CheckableDictionary config)
		{
		}

		/// <summary>
		/// Raises the file added event.
		/// </summary>
		/// <param name="newEntry">New entry.</param>
		/// <param name="cacheManifest">Cache manifest.</param>
		public void OnFileAdded(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest)
		{
		}
	}
}
