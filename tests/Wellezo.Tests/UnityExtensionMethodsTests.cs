using UnityEngine;
using Wellezo.Casino.Unity;
using Xunit;

namespace Wellezo.Tests
{
	[Collection("StandInPlayer")]
	public class UnityExtensionMethodsTests
	{
		[Fact]
		public void ReparentingKeepsLocalTransformAndDestroyChildrenHonoursThePredicate()
		{
			GameObject parent = new GameObject("parent");
			parent.transform.localPosition = new Vector3(10, 0, 0);
			GameObject child = new GameObject("child");
			child.transform.localPosition = new Vector3(1, 2, 0);

			child.SetParentKeepLocalTransformation(parent);

			Assert.Equal(new Vector3(1, 2, 0), child.transform.localPosition);
			Assert.Equal(new Vector3(11, 2, 0), child.transform.position);

			GameObject keep = new GameObject("keep");
			keep.transform.parent = parent.transform;
			parent.DestroyChildren(go => go.name != "keep");

			Assert.True(child == null);
			Assert.False(keep == null);
			Assert.Equal(1, parent.transform.childCount);
			Object.Destroy(parent);
		}
	}
}
