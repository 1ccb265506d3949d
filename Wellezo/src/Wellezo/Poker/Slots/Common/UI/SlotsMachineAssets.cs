/*
 * Loads the prefab named prefabName through World.PrefabManager and instantiates it under this
 * object with zero local position, unit scale and identity world rotation. OnAssetLoadComplete
 * does the same for an already loaded asset and logs its name.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsMachineAssets : Behavior
	{
		public string prefabName;
		
		public void Awake()
		{
		}
		
		private void OnDestroy()
		{
		}
		
		private void InstantiateAssets()
		{
			if (prefabName != null)
			{
				InstantiateAsset(World.PrefabManager.Load(prefabName) as GameObject);
			}
		}
		
		private void InstantiateAsset(GameObject prefab)
		{
			GameObject instance = Instantiate(prefab) as GameObject;
			instance.transform.parent = gameObject.transform;
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localScale = Vector3.one;
			instance.transform.rotation = Quaternion.identity;
		}
		
		private void OnAssetLoadComplete(string name, Object asset)
		{
			InstantiateAsset(asset as GameObject);
			
			S3Debug.Log("Asset Loaded: " + name);
		}
	}
}
