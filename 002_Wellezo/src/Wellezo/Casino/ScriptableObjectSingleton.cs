using UnityEngine;

namespace Wellezo.Casino
{
	public class ScriptableObjectSingleton<T> : ScriptableObject where T : ScriptableObject
	{
		private static T internalInstance;

		public static void ReleaseInstance()
		{
		}
	}
}
