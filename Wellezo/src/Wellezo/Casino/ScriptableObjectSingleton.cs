using UnityEngine;

namespace Wellezo.Casino
{
	public class ScriptableObjectSingleton<T> : ScriptableObject where T : ScriptableObject
	{
		private static T internalInstance;

		/// <summary>
		/// The settings asset named after the type, loaded from Resources on first use; a new one with
		/// default values when there is no such asset.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (internalInstance == null)
				{
					internalInstance = Resources.Load<T>(typeof(T).Name);
					if (internalInstance == null)
					{
						internalInstance = ScriptableObject.CreateInstance<T>();
					}
				}
				return internalInstance;
			}
		}

		public static void ReleaseInstance()
		{
			internalInstance = null;
		}
	}
}
