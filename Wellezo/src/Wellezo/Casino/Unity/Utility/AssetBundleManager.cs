using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.Utility
{
	/// <summary>
	/// Asset bundles by name. There are no engine assets here: a requested bundle is a blank placeholder object
	/// holding an empty UIAtlas, handed back at once.
	/// </summary>
	public class AssetBundleManager
	{
		private static readonly AssetBundleManager instance = new AssetBundleManager();

		public static AssetBundleManager shared()
		{
			return instance;
		}

		public void RequestAssetBundle(string bundleName, string path, Action<GameObject> onLoaded)
		{
			GameObject bundle = new GameObject(bundleName);
			bundle.AddComponent<UIAtlas>();
			onLoaded(bundle);
		}
	}

	/// <summary>
	/// Where this platform's asset packages are found.
	/// </summary>
	public class AssetBundlePathHelper
	{
		private static readonly AssetBundlePathHelper instance = new AssetBundlePathHelper();

		public static AssetBundlePathHelper shared()
		{
			return instance;
		}

		public string GetPlatformPackagePath()
		{
			return Application.platform.ToString();
		}
	}
}
