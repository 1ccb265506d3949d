using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Expiring file cache which deletes old items based off modification strategy.
	/// 
	/// @see DiskCache
	/// </summary>
	[CacheStrategyAttribute("Expiring")]
	public class ExpiringCacheStrategy : ICacheStrategy
	{
		private const long DefaultSize = 209715200L;
		private const double DefaultExpiration = 86400.0 * 7;
		
		/// <summary>
		/// Name of ExpiringFileCache strategy.
		/// </summary>
		public const string Name = "Expiring";
		
		/// <summary>
		/// Gets the maximum size that the cache should be in bytes, cache will delete oldest files until cache is back below this fingerprint size. If a single file exceeds this size it will be deleted immediately.
		/// </summary>
		/// <value>The maximum size the cache should be in bytes.</value>
		public long maximumSize {
			protected set;
			get;
		}
		
		/// <summary>
		/// Gets the time (in seconds) before files expire in the cache.  Files that are oldner than this amount will be deleted.
		/// </summary>
		/// <value>The time before files left unused expire in the cache (in seconds).</value>
		public double timeBeforeFilesExpire {
			protected set;
			get;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ExpiringCacheStrategy"/> class.
		/// </summary>
		/// <param name="requestedMaximumSize">The maximum size that the cache may be in bytes.</param>
		/// <param name="timeBeforeFilesExpire">The time before files become old and candidates for deletion.</param>
		public ExpiringCacheStrategy(long requestedMaximumSize, double timeBeforeFilesExpire)
		{
			this.maximumSize = requestedMaximumSize;
			this.timeBeforeFilesExpire = timeBeforeFilesExpire;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ExpiringCacheStrategy"/> class.
		/// </summary>
		/// <param name="config">Checkable dictionary of parameters used to specify the cacheStrategy.</param>
		public ExpiringCacheStrategy(CheckableDictionary config)
			: this((config == null) ? DefaultSize : config.GetChecked<long>("maximumSize", DefaultSize),
				(config == null) ? DefaultExpiration : config.GetChecked<double>("timeBeforeFilesExpire", DefaultExpiration))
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

		private bool IsExpired(DiskCache.CacheEntry entry)
		{
			return TimeU.now - entry.timestamp > this.timeBeforeFilesExpire;
		}

		public bool IsOKToCacheFile(DiskCache.CacheEntry newEntry, DiskCacheManifest cacheManifest)
		{
			return newEntry.size <= this.maximumSize;
		}

		/// <summary>
		/// An expired file is not loaded.
		/// </summary>
		public bool IsOKToLoadFile(DiskCache.CacheEntry cacheEntry, DiskCacheManifest cacheManifest)
		{
			return !this.IsExpired(cacheEntry);
		}

		/// <summary>
		/// Frees the expired files first, then the oldest used ones.
		/// </summary>
		public long FreeDiskSpace(long minimumAmountRequired, DiskCacheManifest cacheManifest)
		{
			return cacheManifest.FreeEntries(this.category, this.targetPath, minimumAmountRequired,
				(x, y) => (this.IsExpired(x) != this.IsExpired(y)) ? (this.IsExpired(x) ? -1 : 1) : x.timestamp.CompareTo(y.timestamp));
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
