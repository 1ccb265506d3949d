using System.Collections.Generic;
using System.Linq;

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// Disables the GameObject when on the specified screen
	/// </summary>
	public class DisableOnScreen : Behavior
	{
		/// <summary>
		/// The screen on which to disable.
		/// </summary>
		public List<string> screensOnWhichToDisable = null;

		private void Start()
		{
			ScreenManager.Instance.ActiveScreenChanged += HandleActiveScreenChanged;
		}

		private void HandleActiveScreenChanged(string[] currentScreenName, List<string> screenStack)
		{
			if (screensOnWhichToDisable != null)
			{
				gameObject.SetActive(!currentScreenName.Intersect(screensOnWhichToDisable).Any());
			}
		}

		private void OnDestroy()
		{
			ScreenManager.Instance.ActiveScreenChanged -= HandleActiveScreenChanged;
		}
	}
}
