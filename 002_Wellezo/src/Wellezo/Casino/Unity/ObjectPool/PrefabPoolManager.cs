using System.Collections.Generic;
using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.ObjectPool
{
	public class PrefabPoolManager : BehaviorSingleton<PrefabPoolManager>
	{
		private List<object> prefabRequesters;

		private bool isDestroyed;

		public void RequestVariantInstance(object requester, string prefabName, string variant, Transform targetParent, PrefabLoadedHandler callback)
		{
		}

		public void RequestInstance(object requester, string prefabName, Transform targetParent, PrefabLoadedHandler callback)
		{
		}

		private void OnAssetLoaded(object requester, string prefabName, Transform targetParent, UnityEngine.Object loadedObject, PrefabLoadedHandler callback)
		{
		}

		public void RemovePrefabRequest(object requesterToRemove)
		{
		}

		public void PrimePool(string prefabName, PrefabLoadedHandler callback = null, int instancesToPrime = 0)
		{
		}

		public void CleanPool(string prefabName)
		{
		}

		public void OnDestroy()
		{
		}

		public void CleanAllInstances()
		{
		}
	}
}
