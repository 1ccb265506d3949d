using System;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Poker.UI;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The views' dependency checks: lever checks joined by a junction that an activator waits for.
	/// </summary>
	[Collection("StandInPlayer")]
	public class DependencyCheckTests : IDisposable
	{
		public DependencyCheckTests()
		{
			StandInPlayer.Reset();
			new CasinoApp();
		}

		public void Dispose()
		{
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		private static DependencyJunction.DependencyInfo Lever(GameObject parent, string lever, bool expectFailure)
		{
			BooleanLeverCheck check = NGUITools.AddChild(parent).AddComponent<BooleanLeverCheck>();
			check.leverName = lever;
			check.expectedValue = true;
			return new DependencyJunction.DependencyInfo { check = check, expectFailure = expectFailure };
		}

		[Theory]
		[InlineData(true, false, true, true)]
		[InlineData(true, true, true, false)]
		[InlineData(false, false, false, false)]
		public void AnActivatorShowsItsTargetWhenTheJunctionOfLeverChecksPasses(bool second, bool secondExpectedToFail, bool requireAll, bool shown)
		{
			CasinoApp.Instance.levers.Set("feature.a", "true");
			CasinoApp.Instance.levers.Set("feature.b", second.ToString());
			GameObject root = new GameObject();
			root.SetActive(false);
			DependencyJunction junction = root.AddComponent<DependencyJunction>();
			junction.requireAll = requireAll;
			junction.dependencies = new[] { Lever(root, "feature.a", false), Lever(root, "feature.b", secondExpectedToFail) };
			DependencyActivator activator = root.AddComponent<DependencyActivator>();
			activator.dependency = junction;
			activator.target = NGUITools.AddChild(root);
			root.SetActive(true);

			Assert.True(StandInPlayer.Run(() => junction.alreadyChecked, 5), "the junction did not finish");
			StandInPlayer.Run(null, 0.05f);

			Assert.Equal(shown, junction.checkWasSuccessful);
			Assert.Equal(shown, ((GameObject)activator.target).activeSelf);
		}
	}
}
