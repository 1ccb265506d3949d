/*
 * Loads the prefab named controlsPrefabName through World.PrefabManager, instantiates it as a
 * child of this object with zero local position, unit scale and identity world rotation, and logs
 * the name it loaded.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsControlsAssets : Behavior
	{
	    public string controlsPrefabName;

		public void Awake()
		{
		}

		private void OnDestroy()
		{
		}

		private void InstantiateControls()
		{
			// A null name loads nothing; an empty string still goes to the loader.
			if (controlsPrefabName != null)
			{
				InstantiateControl(controlsPrefabName, World.PrefabManager.Load(controlsPrefabName) as GameObject);
			}
		}

		private void InstantiateControl(string prefabName, GameObject prefab)
		{
			GameObject instance = Instantiate(prefab) as GameObject;

			instance.transform.parent = gameObject.transform;

			instance.transform.localPosition = Vector3.zero;
			instance.transform.localScale = Vector3.one;
			instance.transform.rotation = Quaternion.identity;

			S3Debug.Log("Controls Loaded: " + prefabName);
		}

		private void OnControlLoadComplete(string name, Object asset)
		{
			InstantiateControl(name, asset as GameObject);
		}
	}
}
