using System;
using UnityEngine;
using Wellezo.Casino.Unity.ObjectPool;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// An instance returned to its prefab's pool is the one the pool manager hands out next.
	/// </summary>
	[Collection("StandInPlayer")]
	public class ObjectPoolTests : IDisposable
	{
		public ObjectPoolTests()
		{
			StandInPlayer.Reset();
		}

		public void Dispose()
		{
			PrefabPoolManager.ReleaseInstance();
			StandInPlayer.Reset();
		}

		[Fact]
		public void APooledInstanceIsHandedOutAndTakenBack()
		{
			GameObject chip = new GameObject("Chip");
			TestPoolable poolable = chip.AddComponent<TestPoolable>();
			poolable.renderer = chip.AddComponent<Renderer>();
			chip.AddComponent<Poolable>().PrefabName = "Chip";

			chip.GetComponent<Poolable>().PoolReturn();
			Assert.False(chip.activeSelf);
			Assert.False(poolable.renderer.enabled);
			Assert.Single(PrefabPool.GetQueue("Chip"));

			GameObject parent = new GameObject("Table");
			GameObject handedOut = null;
			PrefabPoolManager.Instance.RequestInstance(this, "Chip", parent.transform, instance => handedOut = instance);

			Assert.Same(chip, handedOut);
			Assert.True(chip.activeSelf);
			Assert.True(poolable.renderer.enabled);
			Assert.Same(parent.transform, chip.transform.parent);
			Assert.Empty(PrefabPool.GetQueue("Chip"));
		}
	}
}
