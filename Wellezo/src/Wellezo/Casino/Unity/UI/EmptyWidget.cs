/*
 * On start, the widget takes depthOverride as its depth unless it is zero.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
    public class EmptyWidget : UIWidget
    {
		public int depthOverride = 0;

		protected override void OnStart()
		{
			if(depthOverride != 0)
				depth = depthOverride;
		}
    }
}
