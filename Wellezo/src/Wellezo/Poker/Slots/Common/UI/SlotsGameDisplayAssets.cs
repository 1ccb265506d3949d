/*
 * On Awake, loads the reel container and payline container prefabs named in the inspector and
 * instantiates each under this object. When the instance is a reel container, it hands a
 * ReelSymbolContainer to this object's SlotsMachineInfoProvider.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsGameDisplayAssets : Behavior
	{
		public string reelContainerPrefab;
		public string paylineContainerPrefab;
		
		public void Awake()
		{
			InstantiateAssets();
		}
		
		private void OnDestroy()
		{
		}
		
		private void InstantiateAssets()
		{
			if (reelContainerPrefab != null)
			{
				InstantiateAsset(World.PrefabManager.Load(reelContainerPrefab) as GameObject);
			}
			
			if (paylineContainerPrefab != null)
			{
				InstantiateAsset(World.PrefabManager.Load(paylineContainerPrefab) as GameObject);
			}
		}

		private void OnAssetLoadComplete(string name, Object asset)
		{
			InstantiateAsset(asset as GameObject);
		}

		private void InstantiateAsset(GameObject prefab)
		{
			GameObject instance = Instantiate(prefab) as GameObject;
			instance.transform.parent = gameObject.transform;
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localScale = Vector3.one;
			instance.transform.rotation = Quaternion.identity;

			// Tests the prefab, not the copy. GetComponentInChildren gives the first
			// ReelSymbolContainer in this object's hierarchy, and a SlotsMachineInfoProvider must
			// sit on this same object.
			if (prefab.GetComponent<SlotsReelContainer>() != null)
			{
				gameObject.GetComponent<SlotsMachineInfoProvider>().reelSymbolContainer = 
					gameObject.GetComponentInChildren<ReelSymbolContainer>();
			}
			
			S3Debug.Log("Reel/Payline Prefab Loaded: " + prefab.name);
		}
	}
}
