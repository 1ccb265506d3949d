using UnityEngine;

namespace Wellezo.Casino.Unity.ObjectPool
{
    /// <summary>
	/// This an interface to implement if an object should be pooled via the object pool manager
	/// </summary>
	public interface IPoolable
	{
		/// <summary>
		/// Called when the object is retrieved from the pool
		/// </summary>
		void OnRetrievedFromPool ();
		
		/// <summary>
		/// Called when the object is returned to the pool
		/// </summary>
		void OnReturnedToPool ();
	}
}
