/*
 * Shows the in-game settings panel only while the button is held: press down slides it to x 0, and
 * release slides it back to x -600, each over 0.5 s.
 */
using UnityEngine;

using Wellezo.Casino.Unity;



namespace Wellezo.Poker.UI.Screens
{
	public class SlotMachineSettingsButton : Behavior
	{
		public UISprite sprite;
		public string upSpriteName;
		public string downSpriteName;
		public GameObject inGameSettings;
		
		private bool showingMenu;
		
		private void Start()
		{
			showingMenu = false;
			
			SetSprite(sprite);
			RegisterPressHandler(sprite);
		}
		
		private void OnPress(bool isDown)
		{
			if (isDown)
			{
				PushDown();
			}
			else
			{
				PullUp();
			}
		}
		
		private void ToggleSettings()
		{
			// The target is chosen before showingMenu flips, so a closed menu tweens to 0 and an
			// open one to -600.
			TweenHandler.StartTween(
				inGameSettings,
				TweenHandler.TweenType.Move,
				new TweenHandler.MoveArgs(
					inGameSettings.transform.localPosition,
					new Vector3(showingMenu ? -600f : 0f, 0f, 0f),
					ObjectUpdateHooks.GetLocalPositionDelegate,
					ObjectUpdateHooks.SetLocalPositionDelegate,
					0.5f
				)
			);
			
			showingMenu = !showingMenu;
		}
		
		private void PushDown()
		{
			// The guards keep repeated downs or ups from starting a second tween.
			if (showingMenu == false)
			{
				sprite.spriteName = upSpriteName;
				ToggleSettings();
			}
		}
		
		private void PullUp()
		{
			if (showingMenu == true)
			{
				sprite.spriteName = downSpriteName;
				ToggleSettings();
			}
		}
	}
}
