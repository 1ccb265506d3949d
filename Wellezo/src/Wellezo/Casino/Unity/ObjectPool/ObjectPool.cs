using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Unity.ObjectPool
{
	public delegate void DefaultPrefabLoadedHandler(GameObject instance);

	/// <summary>
	/// The pool of one prefab, by the prefab's name (ObjectPool.pools[name]), over the app's prefab pools: it makes
	/// instances of the prefab, hands one out (a waiting one, else a new one) and takes them back.
	/// </summary>
	public class ObjectPool
	{
		public static readonly PoolsByName pools = new PoolsByName();

		private readonly string prefabName;

		private ObjectPool(string prefabName)
		{
			this.prefabName = prefabName;
		}

		/// <summary>
		/// Makes a new instance of the prefab (active or not) and hands it to the handler.
		/// </summary>
		public void AddObject(DefaultPrefabLoadedHandler handler, bool active)
		{
			Service.Get<UnityPrefabLoader>().GetPrefab(this.prefabName, delegate(GameObject prefab)
			{
				GameObject instance = (GameObject)Object.Instantiate(prefab);
				instance.name = prefab.name;
				instance.SetActive(active);
				handler(instance);
			});
		}

		/// <summary>
		/// The instance waits in the pool to be handed out.
		/// </summary>
		public void AddObject(GameObject instance)
		{
			this.ReclaimObject(instance);
		}

		public void GetInstance(DefaultPrefabLoadedHandler handler, bool active)
		{
			PrefabPoolManager.Instance.RequestInstance(this, this.prefabName, null, delegate(GameObject instance)
			{
				instance.SetActive(active);
				handler(instance);
			});
		}

		public void ReclaimObject(GameObject instance)
		{
			PrefabPool.GetPool(this.prefabName).Add(instance);
		}

		public class PoolsByName
		{
			private readonly Dictionary<string, ObjectPool> byName = new Dictionary<string, ObjectPool>();

			public ObjectPool this[string prefabName]
			{
				get
				{
					ObjectPool pool;
					if (!this.byName.TryGetValue(prefabName, out pool))
					{
						this.byName[prefabName] = pool = new ObjectPool(prefabName);
					}
					return pool;
				}
			}
		}
	}
}
