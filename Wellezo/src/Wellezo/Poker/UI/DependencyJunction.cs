/*
 * Starts every listed check at once and routes each callback to CheckComplete, which counts it off
 * and ANDs it into checkResult, while CheckAll yields frames until the count reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Wellezo.Poker.UI
{
	public class DependencyJunction : DependencyCheck
	{
		[Serializable]
		public struct DependencyInfo
		{
			public DependencyCheck check;

			public bool expectFailure;
		}

		public DependencyInfo[] dependencies;

		public bool requireAll = true;

		private int dependenciesToCheck;

		private bool checkResult;

		protected override bool wasSuccessful
		{
			get
			{
				return checkResult;
			}
		}

		protected override IEnumerator CheckDependency()
		{
			return CheckAll();
		}

		private IEnumerator CheckAll()
		{
			checkResult = true;
			dependenciesToCheck = dependencies.Length;
			foreach (DependencyInfo dependency in dependencies)
			{
				dependency.check.CheckForSuccess(delegate(bool result)
				{
					CheckComplete(dependency, result);
				});
			}
			while (dependenciesToCheck > 0)
			{
				yield return null;
			}
		}

		private void CheckComplete(DependencyInfo dependency, bool result)
		{
			if (dependency.expectFailure)
			{
				// A check marked expectFailure counts as passed when it reports false.
				result = !result;
			}
			dependenciesToCheck--;
			if (!result && requireAll)
			{
				// With requireAll, one failure ends the wait at once.
				dependenciesToCheck = 0;
			}
			checkResult &= result;
		}
	}
}
