using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity.ObjectPool;

namespace Wellezo.Casino.Unity
{
	public delegate void PrefabInstanceCreateResponse(GameObject instance);

	/// <summary>
	/// Finds a prefab by its path among the resources: null when there is none.
	/// </summary>
	public static class PrefabLocator
	{
		public static GameObject LoadFromResourcesWithPath(string prefabName, string path)
		{
			return Resources.Load(string.IsNullOrEmpty(path) ? prefabName : path + "/" + prefabName) as GameObject;
		}
	}

	/// <summary>
	/// Loads prefabs for the objects that wait on them and makes their instances; each new instance
	/// is handed to the PrefabInstanceCreateResponse listeners of the event dispatcher.
	/// </summary>
	public class UnityPrefabLoader
	{
		private readonly List<PrefabLoaderDependency> callbacks = new List<PrefabLoaderDependency>();

		public void LoadPrefab(string prefabPath, PrefabLoaderDependency callback)
		{
			callbacks.Add(callback);
			GameObject prefab = PrefabLocator.LoadFromResourcesWithPath(prefabPath, string.Empty);
			if (IsRegistered(callback))
			{
				UnregisterCallback(callback);
				callback.PrefabLoaded(prefabPath, prefab);
			}
		}

		public void GetPrefab(string prefabName, PrefabLoadedHandler callback)
		{
			GameObject prefab = PrefabLocator.LoadFromResourcesWithPath(prefabName, string.Empty);
			if (prefab != null)
			{
				callback(prefab);
			}
			else
			{
				Wellezo.Core.Util.Log.ErrorFormat("PrefabLoader", "No prefab named {0}", prefabName);
			}
		}

		/// <summary>
		/// Hands the prefab of the name to the callback once loaded (each load is cached by the resources either way).
		/// </summary>
		public void Request(string prefabName, PrefabLoadedHandler callback, bool cache = true, bool keepLoaded = false)
		{
			GetPrefab(prefabName, callback);
		}

		/// <summary>
		/// Hands the asset at the path to the callback; nothing is asked for without a path.
		/// </summary>
		public void Request(string path, AssetLoadedHandler callback)
		{
			if (!string.IsNullOrEmpty(path))
			{
				LoadAsset(path, callback);
			}
		}

		public const string LogChannel = "PrefabLoader";

		public delegate void AssetLoadedHandler(string path, Object asset);

		/// <summary>
		/// The prefab of the name; missing art gives a blank placeholder object of that name.
		/// </summary>
		public Object Load(string prefabName)
		{
			GameObject prefab = PrefabLocator.LoadFromResourcesWithPath(prefabName, string.Empty);
			return prefab != null ? prefab : new GameObject(prefabName);
		}

		public Object Instantiate(string prefabName)
		{
			return Object.Instantiate(Load(prefabName));
		}

		/// <summary>
		/// A new instance of the named prefab.
		/// </summary>
		public static GameObject CreateAndCachePrefab(string prefabName)
		{
			return (GameObject)new UnityPrefabLoader().Instantiate(prefabName);
		}

		/// <summary>
		/// Hands the asset at the path (an image as well as a prefab) to the callback.
		/// </summary>
		public void LoadAsset(string path, AssetLoadedHandler callback)
		{
			Object asset = Resources.Load(path);
			callback(path, asset != null ? asset : Load(path));
		}

		public static void Load(string prefabName, AssetLoadedHandler callback)
		{
			Service.Get<UnityPrefabLoader>().LoadAsset(prefabName, callback);
		}

		public static void Instantiate(string prefabName, AssetLoadedHandler callback)
		{
			callback(prefabName, Service.Get<UnityPrefabLoader>().Instantiate(prefabName));
		}

		public bool IsRegistered(PrefabLoaderDependency callback)
		{
			return callbacks.Contains(callback);
		}

		public void UnregisterCallback(PrefabLoaderDependency callback)
		{
			callbacks.Remove(callback);
		}

		public GameObject CreatePrefabInstance(GameObject prefab)
		{
			GameObject instance = Object.Instantiate(prefab) as GameObject;
			Service.Get<EventDispatcher>().DispatchEvent(instance);
			return instance;
		}
	}
}
