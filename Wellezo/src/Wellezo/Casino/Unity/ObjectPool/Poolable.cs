namespace Wellezo.Casino.Unity.ObjectPool
{
	/// <summary>
	/// Marks an instance of a pooled prefab: it knows its prefab's pool and goes back to it.
	/// </summary>
	public class Poolable : Behavior
	{
		public string PrefabName { get; set; }

		/// <summary>
		/// Returns this instance to its prefab's pool.
		/// </summary>
		public void PoolReturn()
		{
			PrefabPool.GetPool(this.PrefabName).Add(this.gameObject);
		}
	}
}
