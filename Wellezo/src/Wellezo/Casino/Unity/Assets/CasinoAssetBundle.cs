/*
 * Describes one asset bundle as a component, holding its name, path, numeric version, required
 * flag, load priority, cache category, loaded AssetBundle and LoadProgress. It implements
 * IComparable, and its load methods take a BundleProgressCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Core.Util;
using Wellezo.Casino.Utility;

using Assert = UnityEngine.Assertions.Assert;

namespace Wellezo.Casino.Unity.Assets
{
	public partial class CasinoAssetBundle : Behavior, System.IComparable
	{
		/// <summary>
		/// Receives a LoadProgress and the current download percentage.
		/// </summary>
		public delegate void BundleProgressCallback (LoadProgress loadProgress, float currentDownloadPercentage);

		List<string> assets = new List<string>();

		public string bundleName { private set; get; }

		public string path { private set; get; }

		public double version { private set; get; }

		public bool required { private set; get; }
		
		/// <summary>
		/// Unlike the other properties, priority can be set from outside the class.
		/// </summary>
		public int priority { set; get; }
		
		/// <summary>
		/// Gets the asset bundle. Used for load from cache only.
		/// </summary>
		/// <value>The asset bundle.</value>
		public AssetBundle assetBundle { private set; get; }
		
		public LoadProgress loadProgress { private set; get; }

		public string cacheCategory { private set; get; }
		
		public CasinoAssetBundle()
		{
		}
		
		public void Awake()
		{
		}
		
		public void LoadConfiguration(CheckableDictionary configDictionary, string baseUrl)
		{
		}

		public void LoadBundle (BundleProgressCallback loadProgressCallback)
		{
		}

		public void UnloadBundle()
		{
		}

		private void OnDestroy()
		{
		}
		
		private void LoadBundleFromURL (BundleProgressCallback loadProgressCallback)
		{
		}
	}
}
