/*
 * Acts on a press, never on a release. When flagged it goes back to the previous screen; otherwise
 * it requests screenName, and it does nothing if that name is empty.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.UI
{
	public class JumpToScreenButton : Behavior
	{
		public bool goToPreviousScreen;

		public string screenName;

		private void OnPress(bool isDown)
		{
			if (isDown)
			{
				if (goToPreviousScreen)
				{
					ScreenManager.Instance.RequestPreviousScreen();
				}
				else if (!string.IsNullOrEmpty(screenName))
				{
					ScreenManager.Instance.RequestScreenAsync(screenName);
				}
			}
		}
	}
}
