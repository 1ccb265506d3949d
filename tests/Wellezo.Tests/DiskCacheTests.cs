using System;
using System.IO;
using UnityEngine;
using Wellezo.Casino.Unity.Assets;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// A cache strategy keeps its category under its size, freeing files as it says.
	/// </summary>
	[Collection("StandInPlayer")]
	public class DiskCacheTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "wellezo-diskcache-" + Guid.NewGuid().ToString("N"));

		public DiskCacheTests()
		{
			StandInPlayer.Reset();
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
			StandInPlayer.Reset();
		}

		private DiskCache.CacheEntry CacheFile(DiskCacheManifest manifest, ICacheStrategy strategy, string name, int size, double lastUsed)
		{
			File.WriteAllBytes(Path.Combine(folder, name), new byte[size]);
			DiskCache.CacheEntry entry = new DiskCache.CacheEntry(name, size, "pictures") { timestamp = lastUsed, creationDate = lastUsed };
			Assert.True(strategy.IsOKToCacheFile(entry, manifest));
			manifest.Add(entry);
			strategy.OnFileAdded(entry, manifest);
			return entry;
		}

		[Fact]
		public void AFileDownloadedOnceIsServedFromTheDiskCacheTheNextTime()
		{
			WebServer.WebBackEnd web = new WebServer.WebBackEnd();
			web.Start(HttpTests.FreePort());
			try
			{
				DiskCache.Instance.Initialize("manifest.bin", folder);
				DiskCache.Instance.RegisterCacheStrategy("pictures", new LRUCacheStrategy(100L) { category = "pictures", targetPath = folder });
				string uri = web.baseUrl + "/images/chip.png";
				int loaded = 0;
				AssetLoadHandler onLoaded = (path, asset) => { Assert.IsType<Texture2D>(asset); loaded++; };

				AssetManager.Instance.LoadExternalAsset<Texture2D>(this, uri, onLoaded, "pictures");
				Assert.True(StandInPlayer.Run(() => loaded == 1, 10f), "the file was not downloaded");
				AssetManager.Instance.LoadExternalAsset<Texture2D>(this, uri, onLoaded, "pictures");
				Assert.True(StandInPlayer.Run(() => loaded == 2, 10f), "the file was not served the second time");

				Assert.Single(web.servedFiles);
				Assert.True(File.Exists(Path.Combine(folder, "chip.png")));
			}
			finally
			{
				web.Stop();
			}
		}

		[Fact]
		public void OverItsSizeTheLeastRecentlyUsedFilesGoFirst()
		{
			ICacheStrategy strategy = new LRUCacheStrategy(100L) { category = "pictures", targetPath = folder };
			DiskCacheManifest manifest = new DiskCacheManifest(Path.Combine(folder, "manifest.bin"));

			CacheFile(manifest, strategy, "a.png", 40, 3);
			CacheFile(manifest, strategy, "b.png", 40, 1);
			CacheFile(manifest, strategy, "c.png", 40, 2);

			Assert.False(File.Exists(Path.Combine(folder, "b.png")));
			Assert.True(File.Exists(Path.Combine(folder, "a.png")));
			Assert.Equal(80, manifest.GetCategorySize("pictures"));
			Assert.Null(new DiskCacheManifest(manifest.filePath).Find("b.png"));
			Assert.NotNull(new DiskCacheManifest(manifest.filePath).Find("c.png"));
			Assert.False(strategy.IsOKToCacheFile(new DiskCache.CacheEntry("big.png", 101, "pictures"), manifest));
		}

		[Fact]
		public void ADownloadLoadsAsTextOrAsAnAssetBundle()
		{
			byte[] downloaded = System.Text.Encoding.UTF8.GetBytes("{\"name\":\"Caesar\"}");
			AssetDownload.LoadOperation json = new AssetDownload.JSONLoadOperation();
			json.StartCustomLoad(downloaded);
			Assert.Equal("{\"name\":\"Caesar\"}", json.result);

			AssetDownload.LoadOperation bundle = new AssetDownload.AssetBundleLoadOperation();
			bundle.StartCustomLoad(downloaded);
			Assert.IsType<AssetBundle>(bundle.result);
		}
	}
}
