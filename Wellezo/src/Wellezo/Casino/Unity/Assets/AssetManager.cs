using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;


namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Asset manager.  Handles downloading assets from the network.
	/// </summary>
	public class AssetManager : BehaviorSingleton<AssetManager>
	{
		/// <summary>
		/// Special request handler callback that handles callbacks for AssetBundles.  Determining
		/// whether an AssetBudndle is present is wasteful since the callback only occurs when the
		/// bundle is required.  This allows the AssetBundle to be loaded ahead of time and the
		/// correct parameters passed to the spawned prefab.
		/// </summary>
		public delegate void BundleLoadProgressCallback (BundleStatusCode bundleStatus, CasinoAssetBundle loadedBundle);

		/// <summary>
		/// Bundle status code.
		/// </summary>
		public enum BundleStatusCode
		{
			FAILED_BUNDLE_LOAD = 0,
			FAILED_MANIFEST_LOAD = 1,
			SUCCESS = 2,
		}

		/// <summary>
		/// Structure for asset requests.  Stores the asset path and request handler.
		/// </summary>
		private class AssetRequest
		{
			public string path
			{
				private set;
				get;
			}

			public object requester
			{
				private set;
				get;
			}

			public AssetLoadHandler assetLoadHandler
			{
				private set;
				get;
			}

			public AssetRequest(object requester, string path, AssetLoadHandler handler)
			{
				this.requester = requester;
				this.path = path;
				this.assetLoadHandler = handler;
			}
		}

		public const string LogChannel = "AssetManager";
		const float downloadInProgressWaitDuration = 0.1f;

		/// <summary>
		/// Request timeout seconds.
		/// </summary>
		public const float RequestTimeoutSeconds = 10.0f;

		const string BundleListManifestKey = "bundles";

		/// <summary>
		/// A list of <see cref="CasinoAssetBundle"/> required during the game initialization
		/// </summary>
		List<AssetRequest> assetRequests = null;

		int requiredAssetsToLoad = 0;

		BundleLoadProgressCallback requiredAssetLoadFinishedCallback = null;

		List<CasinoAssetBundle> loadedAssetBundles = null;

		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="AssetManager"/>.
		/// </summary>
		public AssetManager()
		{
		}

		/// <summary>
		/// Initialize this instance;
		/// </summary>
		public void Awake()
		{
		}

		#endregion

		/// <summary>
		/// Handles removing request handlers for an object.
		/// </summary>
		/// <param name="requester">Requesting object to removed request handlers for.</param>
		public void RemoveRequestHandlersForObject(object requester)
		{
		}

		/// <summary>
		/// Loads the asset at the given path from the network.
		/// </summary>
		/// <param name="requester">The object requesting the asset.</param>
		/// <param name="path">The path of the asset to load.</param>
		/// <param name="callback">The load handler callback.  Note: the out object for the callback may be null if the asset failed to download.</param>
		public void Load<T>(object requester, string path, AssetLoadHandler callback)
			where T: UnityEngine.Object
		{
			this.StartCoroutine(this.LoadExternalAssetInternal(path, callback, null));
		}

		/// <summary>
		/// Loads the asset at the given path from the network into the diskcache using a CacheStrategy
		/// </summary>
		/// <param name="requester">The object requesting the asset.</param>
		/// <param name="uri">The uri of the asset to load. This is used as the cache key.</param>
		/// <param name="callback">The load handler callback.  Note: the out object for the callback may be null if the asset failed to download.</param>
		/// <param name="cachingStrategyName">The caching strategy to use to cache the downloaded file.</param>
		public void LoadExternalAsset<T>(object requester, string uri, AssetLoadHandler callback, string cachingStrategyName)
			where T: UnityEngine.Object
		{
			this.StartCoroutine(this.LoadExternalAssetInternal(uri, callback, cachingStrategyName));
		}

		/// <summary>
		/// Serves the file from the disk cache, else downloads it and caches it (without a caching strategy, only
		/// downloads it); the callback gets the texture made from it, or null when the download failed.
		/// </summary>
		IEnumerator LoadExternalAssetInternal(string uri, AssetLoadHandler callback, string cachingStrategyName)
		{
			string name = Path.GetFileName(uri);
			byte[] bytes = cachingStrategyName == null ? null : DiskCache.Instance.LoadFileFromCache(name);
			if (bytes == null)
			{
				WWW www = new WWW(uri);
				yield return www;
				if (!string.IsNullOrEmpty(www.error))
				{
					Log.Error(LogUtil.ChannelMessage(LogChannel, "Download of {0} failed: {1}", uri, www.error));
					callback(uri, null);
					yield break;
				}
				bytes = www.bytes;
				if (cachingStrategyName != null)
				{
					DiskCache.Instance.AddFileToCache(name, bytes, cachingStrategyName);
				}
			}
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(bytes);
			this.SetDefaultTextureSettings(texture);
			callback(uri, texture);
		}

		/// <summary>
		/// Downloads the asset bundle.
		/// </summary>
		/// <param name="manifestURL">Manifest UR.</param>
		/// <param name="callback">Callback.</param>
		public void AddBundleFromNetwork(string manifestURL, string bundleBasePath, BundleLoadProgressCallback callback, int priority = 0)
		{
		}

		/// <summary>
		/// Loads the asset bundle.
		/// </summary>
		/// <param name="manifestURL">Manifest UR.</param>
		/// <param name="callback">Callback.</param>
		public void LoadBundleFromNetwork(string manifestURL, string bundleBasePath, BundleLoadProgressCallback callback, int priority = 0)
		{
		}

		/// <summary>
		/// Loads the bundles from a master manifest.
		/// </summary>
		/// <param name="masterManifest">Master manifest.</param>
		/// <param name="callback">Callback.</param>
		/// <param name="priority">priority of the bundles.</param>
		public void LoadBundlesFromMasterManifest(CheckableDictionary masterManifest, BundleLoadProgressCallback callback, int priority = 0)
		{
		}

		/// <summary>
		/// Notifies the callback for path.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="obj">Object.</param>
		void NotifyCallbackForPath<T>(string path, T obj) where T : UnityEngine.Object
		{
		}

		void SetDefaultTextureSettings(Texture2D texture)
		{
		}

		/// <summary>
		/// Downloads the asset bundle.
		/// </summary>
		/// <param name="manifestURL">Manifest UR.</param>
		/// <param name="bundleBasePath"></param>
		/// <param name="callback">Callback.</param>
		/// <param name="priority">load priority of this bundle</param>
		void AddBundleFromNetworkInternal(string manifestURL, string bundleBasePath, BundleLoadProgressCallback callback, int priority = 0)
		{
		}

		/// <summary>
		/// Downloads the asset bundle.  Doesn't download the bundles.
		/// </summary>
		/// <param name="manifestURL">Manifest UR.</param>
		/// <param name="bundleBasePath"></param>
		/// <param name="callback">Callback.</param>
		/// <param name="priority">load priority of this bundle</param>
		void LoadBundleFromNetworkInternal (string manifestURL, string bundleBasePath, BundleLoadProgressCallback callback, int priority = 0)
		{
		}

		/// <summary>
		/// Loads the bundles from a master manifest.
		/// </summary>
		/// <param name="masterManifest">Master manifest.</param>
		/// <param name="callback">Callback.</param>
		/// <param name="priority">loading priority of the bundles.</param>
		void LoadBundlesFromMasterManifestInternal(CheckableDictionary masterManifest, BundleLoadProgressCallback callback, int priority = 0)
		{
		}

		/// <summary>
		/// Checks if all the required assets from master manifest file were loaded
		/// </summary>
		/// <param name="progress"></param>
		void CheckIfRequiredLoadFinished(LoadProgress progress)
		{
		}

		void OnAssetLoadRequired(LoadProgress loadProgress, float currentDownloadPercentage)
		{
		}

		void OnAssetLoadNotRequired(LoadProgress loadProgress, float currentDownloadPercentage)
		{
		}
	    
		/// <summary>
		/// Loads the bundle with the given name. The list of bundles should be loaded before calling this method
		/// </summary>
		/// <param name="bundleName">Name of the bundle to load</param>
		/// <param name="callback">load callback</param> 
		public void LoadBundle(string bundleName, CasinoAssetBundle.BundleProgressCallback callback)
		{
		}

		/// <summary>
		/// Loads the casino asset bundle.
		/// </summary>
		/// <param name="casinoAssetBundle">Casino asset bundle</param>
		/// <param name="callback">Callback</param>
		public void LoadBundle(CasinoAssetBundle casinoAssetBundle, CasinoAssetBundle.BundleProgressCallback callback)
		{
		}
	}
}
