/*
 * Instantiates the prefab named by prefabName the first time this object is enabled, and parents
 * it here with zero local position, unit scale and identity rotation.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Core.Util;



using PrefabManager = Wellezo.Casino.Unity.UnityPrefabLoader;
namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsBackgroundAssets : Behavior
	{
		public string prefabName;
		private bool assetsInstantiated;

		private void OnEnable()
		{
			// The flag keeps later re-enables from making a second copy.
			if (!assetsInstantiated)
			{
				assetsInstantiated = true;
				InstantiateAssets();
			}
		}

		private void OnDestroy()
		{
		}

		private void InstantiateAssets()
		{
			PrefabManager manager = World.PrefabManager;
			
			if (prefabName != null)
			{
				InstantiateAsset(manager.Instantiate(prefabName) as GameObject);
			}
		}

		private void InstantiateAsset(GameObject go)
		{
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			// World rotation is reset, not local, so the child ends up unrotated in world space
			// whatever this object's rotation.
			go.transform.rotation = Quaternion.identity;
		}

		private void OnBackgroundLoadComplete(string name, Object asset)
		{
			GameObject go = ((GameObject)Instantiate(asset));
			go.name = (asset as GameObject).name;

			InstantiateAsset(go);

			S3Debug.Log("Background Asset Loaded: " + name);
		}
	}
}
