using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using Wellezo.Core.Util;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Platform;



namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Disk cache.  Maintains a disk cache of all cached data.
	/// </summary>
	public class DiskCache : Singleton<DiskCache>
	{
		/// <summary>
		/// Cache entry. Represents a file on disk to keep track of.
		/// </summary>
		public class CacheEntry
		{
			/// <summary>
			/// The name of the file.
			/// </summary>
			public string name = null;

			/// <summary>
			/// The number of times this file has been used.
			/// </summary>
			public int useCount = 0;

			/// <summary>
			/// The last timestamp the file was used.
			/// </summary>
			public double timestamp = 0.0f;

			/// <summary>
			/// The timestamp the file was added to the disk cache.
			/// </summary>
			public double creationDate = 0.0f;

			/// <summary>
			/// The size of the file on disk.
			/// </summary>
			public long size = 0L;

			/// <summary>
			/// The cache category the cached file belongs to.
			/// </summary>
			public string cacheCategory = null;

			/// <summary>
			/// Creates a new instance of <see cref="DiskCache.CacheEntry"/>.
			/// </summary>
			public CacheEntry()
			{
			}

			/// <summary>
			/// Creates a new instance of <see cref="DiskCache.CacheEntry"/>.
			/// </summary>
			public CacheEntry(string name, long size, string cacheCategory)
			{
				this.name = name;
				this.size = size;
				this.creationDate = TimeU.now;
				this.cacheCategory = cacheCategory;
			}

			/// <summary>
			/// Touch this cache entry.
			/// </summary>
			public void Touch()
			{
				timestamp = TimeU.now;
			}
		}
		
		/// <summary>
		/// Property for the disk cache path.
		/// </summary>
		/// <value>The path where all disk cached data is stored.</value>
		public string cachePath { protected set; get; }

		private static readonly CacheStrategyFactory CacheStrategyFactory;
		private static readonly ICacheStrategy FallbackCacheStrategy = new DefaultCacheStrategy(null);

		public delegate void IOExceptionHandler(IOException e);
		
		public static event IOExceptionHandler globalIOExceptionHandler;

		// the internal path of the cache to favor
		private string internalCachePath;

		// indicator that the disk cache is initialized
		private bool isInitialized = false;

		// cache manifest contains all the items in the cache
		private DiskCacheManifest cacheManifest;

		// cache startegies contains custom logic to delete cached items
		private Dictionary<string, ICacheStrategy> cacheStrategies;

		// MD5 hash used to determine hash of the file on disk
		private MD5 md5Hash;

		public const string defaultCacheManifestFile = "cacheManifest.bin";

		/// <summary>
		/// Creates a new instance of <see cref="DiskCache"/>.
		/// </summary>
		public DiskCache()
		{
		}

		/// <summary>
		/// The strategy factory lives on an object of its own, which scans for the strategies when it wakes.
		/// </summary>
		static DiskCache()
		{
			GameObject factoryObject = new GameObject("CacheStrategyFactory");
			UnityEngine.Object.DontDestroyOnLoad(factoryObject);
			CacheStrategyFactory = factoryObject.AddComponent<CacheStrategyFactory>();
		}

		/// <summary>
		/// Initializes this instance of <see cref="DiskCache"/>.
		/// </summary>
		public void Initialize()
		{
			this.Initialize(defaultCacheManifestFile);
		}

		public void Initialize(string cacheManifestPath)
		{
			this.Initialize(cacheManifestPath, Path.Combine(Application.temporaryCachePath, "DiskCache"));
		}

		/// <summary>
		/// The cache keeps its files in the root folder, and its manifest (a path relative to that folder) there too.
		/// </summary>
		public void Initialize(string cacheManifestPath, string rootCacheFolder)
		{
			this.internalCachePath = rootCacheFolder;
			this.cachePath = rootCacheFolder;
			Directory.CreateDirectory(rootCacheFolder);
			this.cacheManifest = new DiskCacheManifest(Path.Combine(rootCacheFolder, cacheManifestPath));
			this.cacheStrategies = new Dictionary<string, ICacheStrategy>();
			this.md5Hash = MD5.Create();
			this.isInitialized = true;
		}

		/// <summary>
		/// Removes a file from cache.
		/// </summary>
		/// <param name="path">Path at which to remove file.</param>
		public void RemoveFileFromCache(string path)
		{
			this.RemoveFileFromCache_Internal(Path.GetFileName(path));
		}

		/// <summary>
		/// Removes all files from cache.
		/// </summary>
		public void ClearCache()
		{
			this.ClearCache_Internal();
		}

		/// <summary>
		/// Keeps a downloaded file in the cache under its category, when the category's strategy lets it; the strategy
		/// then frees what it must.
		/// </summary>
		public void AddFileToCache(string name, byte[] bytes, string cacheCategory)
		{
			ICacheStrategy strategy = this.cacheStrategies[cacheCategory];
			CacheEntry entry = new CacheEntry(name, bytes.Length, cacheCategory);
			if (!strategy.IsOKToCacheFile(entry, this.cacheManifest))
			{
				return;
			}
			try
			{
				File.WriteAllBytes(Path.Combine(this.cachePath, name), bytes);
				this.cacheManifest.Add(entry);
				strategy.OnFileAdded(entry, this.cacheManifest);
			}
			catch (IOException e)
			{
				this.NotifyIOException(e);
			}
		}

		/// <summary>
		/// The cached file's bytes, or null when it is not cached or its strategy does not let it load.
		/// </summary>
		public byte[] LoadFileFromCache(string name)
		{
			CacheEntry entry = this.cacheManifest.Find(name);
			if (entry == null || !this.cacheStrategies[entry.cacheCategory].IsOKToLoadFile(entry, this.cacheManifest))
			{
				return null;
			}
			entry.Touch();
			return File.ReadAllBytes(Path.Combine(this.cachePath, name));
		}

		/// <summary>
		/// Registers a file caching strategy.
		/// </summary>
		/// <param name="cacheCategory">Category of cache strategy to register.</param>
		/// <param name="cacheStrategy">File cache strategy to use for deleting files from the cache.</param>
		public void RegisterCacheStrategy(string cacheCategory, ICacheStrategy cacheStrategy)
		{
			this.cacheStrategies[cacheCategory] = cacheStrategy;
		}

		/// <summary>
		/// Registers a strategy that the factory finds by its type name, made with the parameters; an unknown name
		/// gets the fallback strategy.
		/// </summary>
		public void RegisterCacheStrategy(string cacheCategory, string cacheStrategyTypeName, CheckableDictionary cacheStrategyParameters)
		{
			this.RegisterCacheStrategy(cacheCategory, CacheStrategyFactory.CreateCacheStrategy(cacheStrategyTypeName, cacheStrategyParameters) ?? FallbackCacheStrategy);
		}

		/// <summary>
		/// Notfies the DiskCache of a caching error.  In a game play scenario, this is a critical error and should be dealt with
		/// gracefully.
		/// </summary>
		/// <param name="e">Exception.</param>
		public void NotifyIOException(IOException e)
		{
			Log.Error(LogUtil.ChannelMessage("DiskCache", "Disk cache error: {0}", e.Message));
			if (globalIOExceptionHandler != null)
			{
				globalIOExceptionHandler(e);
			}
		}

		/// <summary>
		/// Validates that a cacheStrategy has been registered with the specified cacheCategory
		/// </summary>
		/// <param name="cacheCategory">Cache category whose strategy should be registered</param>
		[Conditional("CASINO_ASSERT_ENABLED")]
		protected void ValidateCacheStrategyExists(string cacheCategory)
		{
		}
		
		/// <summary>
		/// Removes a file from cache.
		/// </summary>
		/// <param name="fileName">Path at which to remove file.</param>
		protected void RemoveFileFromCache_Internal(string fileName)
		{
			try
			{
				File.Delete(Path.Combine(this.cachePath, fileName));
				this.cacheManifest.Remove(fileName);
			}
			catch (IOException e)
			{
				this.NotifyIOException(e);
			}
		}
		
		/// <summary>
		/// Removes all files from cache.
		/// </summary>
		protected void ClearCache_Internal()
		{
			try
			{
				this.cacheManifest.RemoveAllEntries();
				Directory.Delete(this.cachePath, true);
				Directory.CreateDirectory(this.cachePath);
			}
			catch (IOException e)
			{
				this.NotifyIOException(e);
			}
		}
	}
}
