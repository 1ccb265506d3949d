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
		public AssetManifestCacheStrategy() : this(DefaultSize)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AssetManifestCacheStrategy"/> class.
		/// </summary>
		/// <param name="requestedMaximumSize">The maximum size the cache may be in bytes.</param>
		public AssetManifestCacheStrategy(long requestedMaximumSize)
		{
			this.maximumSize = requestedMaximumSize;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetManifestCacheStrategy"/> class.
		/// </summary>
		/// <param name="config">Checkable dictionary of parameters used to specify the cacheStrategy.</param>
		public AssetManifestCacheStrategy(CheckableDictionary config)
			: this((config == null) ? DefaultSize : config.GetChecked<long>("maximumSize", DefaultSize))
		{
			if (config != null)
			{
				this.category = config.GetChecked<string>("category", null);
				this.targetPath = config.GetChecked<string>("targetPath", null);
			}
		}

		/// <summary>
		/// The cache category whose files this strategy keeps (set when the disk cache registers it).
		/// </summary>
		public string category { get; set; }

		/// <summary>
		/// The folder that holds the category's files.
		/// </summary>
		public string targetPath { get; set; }

		/// <summary>
		/// A file larger than the whole cache is not cached.
		/// </summary>
		public bool IsOKToCacheFile(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest)
		{
			return newEntry.size <= this.maximumSize;
		}

		public bool IsOKToLoadFile(DiskCache.CacheEntry cacheEntry, DiskCacheManifest cacheManifest)
		{
			return true;
		}

		/// <summary>
		/// Frees the oldest files first.
		/// </summary>
		public long FreeDiskSpace(long minimumAmountRequired, DiskCacheManifest cacheManifest)
		{
			return cacheManifest.FreeEntries(this.category, this.targetPath, minimumAmountRequired, (x, y) => x.creationDate.CompareTo(y.creationDate));
		}

		/// <summary>
		/// Raises the file added event.
		/// </summary>
		/// <param name="newEntry">New entry.</param>
		/// <param name="cacheManifest">Cache manifest.</param>
		public void OnFileAdded(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest)
		{
			this.FreeDiskSpace(cacheManifest.GetCategorySize(this.category) - this.maximumSize, cacheManifest);
		}
	}
}
