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

		public void PrimeInstances(int numInstances)
		{
		}

		public void CleanUpInstances()
		{
		}
	}
}
