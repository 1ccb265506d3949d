using UnityEngine;

using Wellezo.Casino.Unity.ObjectPool;

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// Pool support for DisableColliderOnScreen
	/// Disables the specified UI collider while the listed screens are active
	/// </summary>
	public class DisablePoolableColliderOnScreens : DisableColliderOnScreens, IPoolable
	{
		public void Start()
		{
			base.Start();
		}

		public void OnRetrievedFromPool()
		{
			base.Start();
		}

		/// <summary>
		/// Raises the returned to pool event; in this case,
		/// no cleanup is needed as the cleanup code should happen on retrieve.
		/// </summary>
		public void OnReturnedToPool()
		{
			//do nothing
		}
	}
}
