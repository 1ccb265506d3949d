using System.Collections.Generic;
using System.IO;

namespace Wellezo.Casino.Unity.Assets
{
	public class DiskCacheManifest
	{
		Dictionary<string, long> cacheCategorySizes = new Dictionary<string, long>();
		List<DiskCache.CacheEntry> cacheEntries = null;

		/// <summary>
		/// Create a new instance of disk cache manifest.
		/// </summary>
		/// <param name="filePath">File path of a serialized manifest file</param>
		public DiskCacheManifest(string filePath)
		{
		}

		/// <summary>
		/// File path of the manifest file on disk.
		/// </summary>
		/// <value>The file path containing the manifest.</value>
		public string filePath {
			protected set;
			get;
		}
		
		/// <summary>
		/// Add a cache entry to the manifest.
		/// </summary>
		/// <param name="newCacheEntry">New cache entry to add.</param>
		public void Add(DiskCache.CacheEntry newCacheEntry)
		{
		}

		/// <summary>
		/// Remove the specified name from cache.
		/// </summary>
		/// <param name="name">Name.</param>
		public void Remove(string name)
		{
		}
		
		/// <summary>
		/// Remove the specified cache entry from cache.
		/// </summary>
		/// <param name="existingCacheEntry">Existing cache entry to remove.</param>
		public void Remove(DiskCache.CacheEntry existingCacheEntry)
		{
		}

		/// <summary>
		/// Removes all entries in the cache manifest.
		/// </summary>
		public void RemoveAllEntries()
		{
		}

		/// <summary>
		/// Reads the cache manifest.
		/// </summary>
		void ReadCacheManifest()
		{
		}

		/// <summary>
		/// Admits a manifest file can be deleted, this is a safe way of deleting it and logging any errors that may occur.
		/// </summary>
		void SafeRemoveManifest()
		{
		}

		/// <summary>
		/// Writes the cache manifest.
		/// </summary>
		void WriteCacheManifest()
		{
		}
		
		/// <summary>
		/// Write a CacheEntry to a binary writer.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="cacheEntry">Cache entry.</param>
		void Write(BinaryWriter writer, DiskCache.CacheEntry cacheEntry)
		{
		}

		/// <summary>
		/// Read a cache entry in from the binary reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		/// <param name="cacheEntry">Cache entry.</param>
		void Read(BinaryReader reader, ref DiskCache.CacheEntry cacheEntry)
		{
		}

		/// <summary>
		/// Removes the file size from cache category.
		/// </summary>
		/// <param name="cacheCategory">Cache category.</param>
		/// <param name="size">Size.</param>
		void RemoveFileSizeFromCacheCategory(string cacheCategory, long size)
		{
		}

		/// <summary>
		/// Adds the file size to cache category.
		/// </summary>
		/// <param name="cacheCategory">Cache category.</param>
		/// <param name="size">Size.</param>
		void AddFileSizeToCacheCategory(string cacheCategory, long size)
		{
		}
	}
}
