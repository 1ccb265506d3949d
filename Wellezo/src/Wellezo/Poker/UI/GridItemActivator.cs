/*
 * A dependency activator that overrides how targets are activated, holding an NGUI grid for that
 * work.
 */
using UnityEngine;

namespace Wellezo.Poker.UI
{
	public class GridItemActivator : DependencyActivator
	{
		public UIGrid grid;

		protected override void SetActive(UnityEngine.Object target, bool active)
		{
		}

		protected override void CheckAssertions()
		{
		}
	}
}
