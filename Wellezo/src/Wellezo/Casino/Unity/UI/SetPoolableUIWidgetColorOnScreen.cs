/*
 * Reapplies the screen-based widget color each time a pooled object is reused: colorChanged limits
 * the base Start to once per retrieval, and OnRetrievedFromPool clears the flag and runs Start
 * again.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.ObjectPool;

namespace Wellezo.Casino.Unity.UI
{
	public class SetPoolableUIWidgetColorOnScreen : SetUIWidgetColorOnScreen, IPoolable
	{
		private bool colorChanged;
		
		#region Methods of SetUIWidgetColorOnScreen

		public void Start()
		{
			if (!colorChanged)
			{
				base.Start();
				colorChanged = true;
			}
		}

		public void OnRetrievedFromPool()
		{
			colorChanged = false;
			Start();
		}

		public void OnReturnedToPool()
		{
		}
		#endregion
		}
}
