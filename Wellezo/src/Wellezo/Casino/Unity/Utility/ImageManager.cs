using System.Collections.Generic;

namespace Wellezo.Casino.Unity.Utility
{
	/// <summary>
	/// Who asked for an image (for load tracking).
	/// </summary>
	public class ImageTrackingSource
	{
	}

	/// <summary>
	/// Remote images by url: the urls asked for and the asset bundle each is held in.
	/// </summary>
	public class ImageManager
	{
		public static readonly ImageManager instance = new ImageManager();

		public readonly Dictionary<string, string> requestedImages = new Dictionary<string, string>();
		public readonly Dictionary<string, string> assetBundleNames = new Dictionary<string, string>();

		public void AsyncImageLoader(List<ImageTrackingSource> trackingSources, Dictionary<string, string> loadPaths)
		{
			foreach (var path in loadPaths)
				requestedImages[path.Key] = path.Value;
		}

		/// <summary>
		/// Loads the image at the url for the named sprite and hands it, with the url, to the callback with the
		/// context given (the image as the player holds it; none here).
		/// </summary>
		public void AsyncSetImage<T>(string url, string spriteName, UnityEngine.Material material, System.Action<T, string, UnityEngine.Object> callback, T context)
		{
			if (string.IsNullOrEmpty(url))
			{
				return;
			}
			requestedImages[url] = spriteName;
			callback(context, url, UnityEngine.Resources.Load(url));
		}

		public void AddAssetBundleNamesAndUrl(string url, string assetBundleName)
		{
			assetBundleNames[url] = assetBundleName;
		}
	}
}
