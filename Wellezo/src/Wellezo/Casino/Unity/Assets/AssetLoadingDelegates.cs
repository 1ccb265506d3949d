using System;
using UnityEngine;
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Used to receive a callback when an asset has been loaded. Note that when only using an asset path
	/// the asset returned will correspond to the first object in the bundle at that path. If the bundle
	/// contains multiple assets the name of the asset can be appended to the path and will return only that
	/// asset. I.E. path_name/objectname
	/// </summary>
	public delegate void AssetLoadHandler(string assetPath, UnityEngine.Object asset);
	
	/// <summary>
	/// Callback function that can be subscribed to to get progress on downloaded assets
	/// </summary>
	public delegate void ProgressCallback (LoadProgress loadProgress, float currentDownloadPercentage, System.Object downloadedObject);
}
