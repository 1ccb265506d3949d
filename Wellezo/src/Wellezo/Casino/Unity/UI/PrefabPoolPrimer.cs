/*
 * Fills the object pool ahead of use. For each prefab name it asks the loader for the prefab. On
 * each delivery, it pools one clone if the prefab has a Poolable component and no pool queue
 * exists for that name yet. PrefabsPrimed is raised when the count of outstanding requests falls
 * to zero or below.
 */
using UnityEngine;
using Wellezo.Casino.Unity.ObjectPool;
using ascLogger = Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI
{
	public class PrefabPoolPrimer : Behavior
	{
		public const string LogChannel = "PrefabPoolPrimer";

		public string[] prefabNames;

		int numPrefabsLoading;

		#region PrefabPrimed
		public delegate void PrefabsPrimedHandler();

		public event PrefabsPrimedHandler PrefabsPrimed;
		#endregion

		public void StartPriming()
		{
			foreach (string prefabName in prefabNames)
			{
				// One count per requested name; OnPrefabPrimed takes it off again.
				numPrefabsLoading++;
				Service.Get<UnityPrefabLoader>().GetPrefab(prefabName, OnPrefabPrimed);
			}
		}

		void OnPrefabPrimed(GameObject prefab)
		{
			numPrefabsLoading--;
			Poolable poolable = prefab.GetComponent<Poolable>();
			if (poolable == null)
			{
				ascLogger.Log.Error("Attempting to pool object which is not poolable: " + prefab);
			}

			if (poolable != null && PrefabPool.GetQueue(prefab.name) == null)
			{
				// Prefab not yet cloned & pooled, spawn our first clone:
				GameObject clone = GameObject.Instantiate(prefab) as GameObject;
				poolable = clone.GetComponent<Poolable>();
				poolable.PrefabName = prefab.name;
				// The clone takes the source prefab's name as its pool name and goes straight back
				// into the pool instead of staying in the scene.
				poolable.PoolReturn();
			}

			// With an empty prefabNames list no callback comes back, so this component doesn't
			// raise the event.
			if (numPrefabsLoading <= 0 && PrefabsPrimed != null)
			{
				PrefabsPrimed();
			}
		}
	}
}
