/*
 * Receives the OnRetrievedFromPool message that PrefabPoolManager broadcasts to an instance handed
 * out from a pool.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.ObjectPool
{
	public class PrefabPoolFsmRecycler : MonoBehaviour
	{
		public PrefabPoolFsmRecycler()
		{
		}

		private void OnRetrievedFromPool()
		{
		}
	}
}
