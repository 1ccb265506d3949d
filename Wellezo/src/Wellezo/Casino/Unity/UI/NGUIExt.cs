using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// Atlas helpers of the views: an atlas of their own over a shared texture, and the atlas a loaded prefab holds.
	/// </summary>
	public static class NGUIExt
	{
		/// <summary>
		/// A new atlas drawing from the texture, so that a view's sprites don't change the atlas other views use.
		/// </summary>
		public static UIAtlas CreateSharedAtlas(Texture texture)
		{
			UIAtlas atlas = new GameObject("SharedAtlas").AddComponent<UIAtlas>();
			atlas.texture = texture;
			return atlas;
		}

		/// <summary>
		/// The atlas of the prefab: on its child of the name, else on the prefab itself (null without a prefab).
		/// </summary>
		public static UIAtlas LoadAtlasFromPrefab(GameObject prefab, string atlasName)
		{
			if (prefab == null)
			{
				return null;
			}
			Transform child = prefab.transform.Find(atlasName);
			UIAtlas atlas = child != null ? child.GetComponent<UIAtlas>() : null;
			return atlas != null ? atlas : prefab.GetComponentInChildren<UIAtlas>(true);
		}
	}
}
