using System.Collections.Generic;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.ObjectPool
{
	[UnityEngine.ExecuteInEditMode]
	public class PrefabPool : Behavior
	{
		public const string Channel = "PrefabPool";

		public UnityEngine.GameObject prefabInstance;

		private Queue<UnityEngine.GameObject> prefabInstanceClones;

		/// <summary>
		/// The pools by the name of their prefab.
		/// </summary>
		private static readonly Dictionary<string, PrefabPool> pools = new Dictionary<string, PrefabPool>();

		/// <summary>
		/// The instances waiting in the pool of the named prefab, or null when it has no pool.
		/// </summary>
		public static Queue<UnityEngine.GameObject> GetQueue(string prefabName)
		{
			PrefabPool pool;
			return (pools.TryGetValue(prefabName, out pool) && pool != null) ? pool.prefabInstanceClones : null;
		}

		/// <summary>
		/// The pool of the named prefab, made (on an object of its own that outlives scene loads) when there is none.
		/// </summary>
		public static PrefabPool GetPool(string prefabName)
		{
			PrefabPool pool;
			if (!pools.TryGetValue(prefabName, out pool) || pool == null)
			{
				UnityEngine.GameObject poolObject = new UnityEngine.GameObject(Channel + " " + prefabName);
				DontDestroyOnLoad(poolObject);
				pool = poolObject.AddComponent<PrefabPool>();
				pool.prefabInstanceClones = new Queue<UnityEngine.GameObject>();
				pools[prefabName] = pool;
			}
			return pool;
		}

		/// <summary>
		/// Takes an instance back: it waits, inactive and under the pool, to be handed out again.
		/// </summary>
		public void Add(UnityEngine.GameObject instance)
		{
			instance.BroadcastMessage("OnReturnedToPool", UnityEngine.SendMessageOptions.DontRequireReceiver);
			instance.SetActive(false);
			instance.transform.SetParent(this.transform, false);
			this.prefabInstanceClones.Enqueue(instance);
		}

		/// <summary>
		/// Makes instances of the prefab until the pool holds the given number.
		/// </summary>
		public void PrimeInstances(int numInstances)
		{
			while (this.prefabInstance != null && this.prefabInstanceClones.Count < numInstances)
			{
				UnityEngine.GameObject clone = (UnityEngine.GameObject)Instantiate(this.prefabInstance);
				clone.name = this.prefabInstance.name;
				Poolable poolable = clone.GetComponent<Poolable>() ?? clone.AddComponent<Poolable>();
				poolable.PrefabName = this.prefabInstance.name;
				this.Add(clone);
			}
		}

		/// <summary>
		/// Destroys the instances waiting in the pool.
		/// </summary>
		public void CleanUpInstances()
		{
			while (this.prefabInstanceClones.Count > 0)
			{
				Destroy(this.prefabInstanceClones.Dequeue());
			}
		}
	}
}
