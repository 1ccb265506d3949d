/*
 * On Start, asks the prefab loader service to load each name in PrefabNames, with this object as
 * the callback target, and counts the requests. Each PrefabLoaded call does three things. When
 * PrefabCreated has listeners, it instantiates the prefab through the loader and relays the
 * created instance. It then lowers the count, and raises AllPrefabsCreated when the count reaches
 * zero. OnDestroy unregisters this object from the loader if it is still registered.
 */
using UnityEngine;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Unity
{
	public class PrefabLoaderDependency : PrefabDependency
	{
		int loadedPrefabCount = 0;

		#region AllPrefabsCreated
		public delegate void AllPrefabsCreatedHandler();
		public event AllPrefabsCreatedHandler AllPrefabsCreated;
		#endregion

		#region PrefabCreated
		public delegate void PrefabCreatedHandler(GameObject instance);
		public event PrefabCreatedHandler PrefabCreated;
		#endregion

		#region PrefabLoaderDependency methods
		void Start()
		{
			// Without the loader service nothing is requested, so no count builds up.
			if (Service.IsSet<UnityPrefabLoader>())
			{
				foreach (string prefabPath in PrefabNames)
				{
					loadedPrefabCount++;
					Service.Get<UnityPrefabLoader>().LoadPrefab(prefabPath, this);
				}
			}
		}
		
		void OnDestroy()
		{
			if (!Service.IsSet<UnityPrefabLoader>() || !Service.Get<UnityPrefabLoader>().IsRegistered (this))
			{
				return;
			}

			Service.Get<UnityPrefabLoader>().UnregisterCallback(this);
		}
		
		public void PrefabLoaded(string assetPath, object asset)
		{
			if (PrefabCreated != null)
			{
				GameObject prefabObject = (GameObject)asset;
				// The listener exists only around CreatePrefabInstance, so it catches only the
				// instance responses dispatched during that call. The this != null test uses
				// Unity's destroyed-object comparison to stop relaying once this component is
				// gone.
				PrefabInstanceCreateResponse listener = delegate(GameObject instance) { 
					if (this != null)
					{
						PrefabCreated(instance);
					}
				};
				Service.Get<EventDispatcher>().AddListener<PrefabInstanceCreateResponse>(listener);

				Service.Get<UnityPrefabLoader>().CreatePrefabInstance(prefabObject);

				Service.Get<EventDispatcher>().RemoveListener<PrefabInstanceCreateResponse>(listener);
			}
			
			loadedPrefabCount--;

			// For example, with three names the count starts at 3 and goes 2, 1, 0, so only the
			// third callback raises the event.
			if (loadedPrefabCount == 0 && AllPrefabsCreated != null)
			{
				AllPrefabsCreated();
			}
		}
		#endregion
	}
}
