using System;
using System.Collections.Generic;
using System.IO;
using Wellezo.Core.Util;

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
			this.filePath = filePath;
			this.ReadCacheManifest();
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
			this.Remove(newCacheEntry.name);
			this.cacheEntries.Add(newCacheEntry);
			this.AddFileSizeToCacheCategory(newCacheEntry.cacheCategory, newCacheEntry.size);
			this.WriteCacheManifest();
		}

		/// <summary>
		/// The entry of the named file, or null when it is not cached.
		/// </summary>
		public DiskCache.CacheEntry Find(string name)
		{
			return this.cacheEntries.Find(entry => entry.name == name);
		}

		/// <summary>
		/// The bytes the files of the category take.
		/// </summary>
		public long GetCategorySize(string cacheCategory)
		{
			long size;
			return this.cacheCategorySizes.TryGetValue(cacheCategory ?? string.Empty, out size) ? size : 0L;
		}

		/// <summary>
		/// Removes the category's files (from the manifest and from the target folder) in the given order until
		/// at least the amount asked is freed; returns the bytes freed.
		/// </summary>
		public long FreeEntries(string cacheCategory, string targetPath, long minimumAmountRequired, Comparison<DiskCache.CacheEntry> removalOrder)
		{
			List<DiskCache.CacheEntry> candidates = this.cacheEntries.FindAll(entry => entry.cacheCategory == cacheCategory);
			candidates.Sort(removalOrder);
			long freed = 0L;
			foreach (DiskCache.CacheEntry entry in candidates)
			{
				if (freed >= minimumAmountRequired)
				{
					break;
				}
				File.Delete(Path.Combine(targetPath, entry.name));
				this.Remove(entry);
				freed += entry.size;
			}
			return freed;
		}

		/// <summary>
		/// Remove the specified name from cache.
		/// </summary>
		/// <param name="name">Name.</param>
		public void Remove(string name)
		{
			DiskCache.CacheEntry existing = this.Find(name);
			if (existing != null)
			{
				this.Remove(existing);
			}
		}
		
		/// <summary>
		/// Remove the specified cache entry from cache.
		/// </summary>
		/// <param name="existingCacheEntry">Existing cache entry to remove.</param>
		public void Remove(DiskCache.CacheEntry existingCacheEntry)
		{
			if (this.cacheEntries.Remove(existingCacheEntry))
			{
				this.RemoveFileSizeFromCacheCategory(existingCacheEntry.cacheCategory, existingCacheEntry.size);
				this.WriteCacheManifest();
			}
		}

		/// <summary>
		/// Removes all entries in the cache manifest.
		/// </summary>
		public void RemoveAllEntries()
		{
			this.cacheEntries.Clear();
			this.cacheCategorySizes.Clear();
			this.SafeRemoveManifest();
		}

		/// <summary>
		/// Reads the cache manifest; a manifest that cannot be read is dropped and the cache starts empty.
		/// </summary>
		void ReadCacheManifest()
		{
			this.cacheEntries = new List<DiskCache.CacheEntry>();
			if (!File.Exists(this.filePath))
			{
				return;
			}
			try
			{
				using (BinaryReader reader = new BinaryReader(File.OpenRead(this.filePath)))
				{
					int count = reader.ReadInt32();
					for (int index = 0; index < count; index++)
					{
						DiskCache.CacheEntry entry = new DiskCache.CacheEntry();
						this.Read(reader, ref entry);
						this.cacheEntries.Add(entry);
						this.AddFileSizeToCacheCategory(entry.cacheCategory, entry.size);
					}
				}
			}
			catch (IOException e)
			{
				Log.Warning("DiskCache", "Unreadable cache manifest {0}: {1}", this.filePath, e.Message);
				this.cacheEntries.Clear();
				this.cacheCategorySizes.Clear();
				this.SafeRemoveManifest();
			}
		}

		/// <summary>
		/// Admits a manifest file can be deleted, this is a safe way of deleting it and logging any errors that may occur.
		/// </summary>
		void SafeRemoveManifest()
		{
			try
			{
				File.Delete(this.filePath);
			}
			catch (IOException e)
			{
				Log.Warning("DiskCache", "Could not delete cache manifest {0}: {1}", this.filePath, e.Message);
			}
		}

		/// <summary>
		/// Writes the cache manifest.
		/// </summary>
		void WriteCacheManifest()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(this.filePath)));
			using (BinaryWriter writer = new BinaryWriter(File.Create(this.filePath)))
			{
				writer.Write(this.cacheEntries.Count);
				foreach (DiskCache.CacheEntry entry in this.cacheEntries)
				{
					this.Write(writer, entry);
				}
			}
		}
		
		/// <summary>
		/// Write a CacheEntry to a binary writer.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="cacheEntry">Cache entry.</param>
		void Write(BinaryWriter writer, DiskCache.CacheEntry cacheEntry)
		{
			writer.Write(cacheEntry.name);
			writer.Write(cacheEntry.useCount);
			writer.Write(cacheEntry.timestamp);
			writer.Write(cacheEntry.creationDate);
			writer.Write(cacheEntry.size);
			writer.Write(cacheEntry.cacheCategory ?? string.Empty);
		}

		/// <summary>
		/// Read a cache entry in from the binary reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		/// <param name="cacheEntry">Cache entry.</param>
		void Read(BinaryReader reader, ref DiskCache.CacheEntry cacheEntry)
		{
			cacheEntry.name = reader.ReadString();
			cacheEntry.useCount = reader.ReadInt32();
			cacheEntry.timestamp = reader.ReadDouble();
			cacheEntry.creationDate = reader.ReadDouble();
			cacheEntry.size = reader.ReadInt64();
			cacheEntry.cacheCategory = reader.ReadString();
		}

		/// <summary>
		/// Removes the file size from cache category.
		/// </summary>
		/// <param name="cacheCategory">Cache category.</param>
		/// <param name="size">Size.</param>
		void RemoveFileSizeFromCacheCategory(string cacheCategory, long size)
		{
			this.AddFileSizeToCacheCategory(cacheCategory, -size);
		}

		/// <summary>
		/// Adds the file size to cache category.
		/// </summary>
		/// <param name="cacheCategory">Cache category.</param>
		/// <param name="size">Size.</param>
		void AddFileSizeToCacheCategory(string cacheCategory, long size)
		{
			this.cacheCategorySizes[cacheCategory ?? string.Empty] = this.GetCategorySize(cacheCategory) + size;
		}
	}
}
