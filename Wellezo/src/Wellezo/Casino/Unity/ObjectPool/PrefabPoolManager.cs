using System.Collections.Generic;
using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.ObjectPool
{
	public class PrefabPoolManager : BehaviorSingleton<PrefabPoolManager>
	{
		private List<object> prefabRequesters = new List<object>();

		private bool isDestroyed;

		public void RequestVariantInstance(object requester, string prefabName, string variant, Transform targetParent, PrefabLoadedHandler callback)
		{
		}

		/// <summary>
		/// Hands the requester an instance of the prefab under the target parent: one waiting in the prefab's pool,
		/// else a new one made from the loaded prefab. A requester removed meanwhile gets none.
		/// </summary>
		public void RequestInstance(object requester, string prefabName, Transform targetParent, PrefabLoadedHandler callback)
		{
			this.prefabRequesters.Add(requester);
			Queue<GameObject> pooled = PrefabPool.GetQueue(prefabName);
			if (pooled != null && pooled.Count > 0)
			{
				this.OnAssetLoaded(requester, prefabName, targetParent, null, callback);
				return;
			}
			Service.Get<UnityPrefabLoader>().GetPrefab(prefabName, prefab => this.OnAssetLoaded(requester, prefabName, targetParent, prefab, callback));
		}

		private void OnAssetLoaded(object requester, string prefabName, Transform targetParent, UnityEngine.Object loadedObject, PrefabLoadedHandler callback)
		{
			if (this.isDestroyed || !this.prefabRequesters.Remove(requester))
			{
				return;
			}
			PrefabPool pool = PrefabPool.GetPool(prefabName);
			if (pool.prefabInstance == null)
			{
				pool.prefabInstance = loadedObject as GameObject;
			}
			pool.PrimeInstances(1);
			GameObject instance = PrefabPool.GetQueue(prefabName).Dequeue();
			instance.transform.SetParent(targetParent, false);
			instance.SetActive(true);
			instance.BroadcastMessage("OnRetrievedFromPool", SendMessageOptions.DontRequireReceiver);
			if (callback != null)
			{
				callback(instance);
			}
		}

		/// <summary>
		/// Takes an instance back into the pool of its prefab (instances carry their prefab's name).
		/// </summary>
		public void ReclaimObject(GameObject instance)
		{
			PrefabPool.GetPool(instance.name).Add(instance);
		}

		/// <summary>
		/// The requester's instances not yet handed out are not handed to it.
		/// </summary>
		public void RemovePrefabRequest(object requesterToRemove)
		{
			this.prefabRequesters.RemoveAll(requester => requester == requesterToRemove);
		}

		/// <summary>
		/// Loads the prefab and fills its pool with the given number of instances.
		/// </summary>
		public void PrimePool(string prefabName, PrefabLoadedHandler callback = null, int instancesToPrime = 0)
		{
			Service.Get<UnityPrefabLoader>().GetPrefab(prefabName, delegate(GameObject prefab)
			{
				PrefabPool pool = PrefabPool.GetPool(prefabName);
				pool.prefabInstance = prefab;
				pool.PrimeInstances(instancesToPrime);
				if (callback != null)
				{
					callback(prefab);
				}
			});
		}

		public void CleanPool(string prefabName)
		{
			if (PrefabPool.GetQueue(prefabName) != null)
			{
				PrefabPool.GetPool(prefabName).CleanUpInstances();
			}
		}

		public void OnDestroy()
		{
			this.isDestroyed = true;
			this.CleanAllInstances();
		}

		/// <summary>
		/// Destroys the instances waiting in every pool.
		/// </summary>
		public void CleanAllInstances()
		{
			foreach (PrefabPool pool in FindObjectsOfType<PrefabPool>())
			{
				pool.CleanUpInstances();
			}
		}
	}
}
