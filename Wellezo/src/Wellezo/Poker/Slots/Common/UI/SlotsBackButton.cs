/*
 * Leaves the machine on release: a press then release unloads the Offline_Tweens level and scrolls
 * the screens to index 0 with animation turned off.
 */
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Slots.Common.UI.Screens;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsBackButton : Behavior
	{
		private bool pressed;
		
		public void OnPress(bool isDown)
		{
			if (!isDown)
			{
				// A release with no earlier press does nothing.
				if (pressed)
				{
					pressed = false;

					World.Loading.UnloadLevel("Offline_Tweens");
					Game.Screens.Scroll(0, delegate(Screen screen, Screen target, float left, float right, ScrollerParams scrollerParams) 
					{
						scrollerParams.animate = false;
					});
				}
				return;
			}
			
			pressed = true;
		}
	}
}
