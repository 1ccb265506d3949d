/*
 * Turns presses into spin requests. A tap broadcasts DidInitiateSpin. Holding past holdTime
 * switches auto-spin on and broadcasts one spin, and a tap while auto-spin is on switches it off.
 * Update follows the model's free-spin flag and fires the hold; a machine type change resets
 * everything.
 */
using UnityEngine;

using Wellezo.Poker.Slots.Common.Model;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SpinButton : SlotsBehavior
	{
		public float holdTime;
		private float triggerTime;

		public UISprite sprite;
		public string upSpriteName;
		public string downSpriteName;
		public string autoSpinSpriteName;
		public string freeSpinUpSpriteName;
		public string freeSpinDownSpriteName;

		private bool holdTriggered;
		private bool buttonPressed;
		private bool inFreeSpin;
		private bool inAutoSpin;

		public override void Start()
		{
			base.Start();
			holdTriggered = false;
			buttonPressed = false;
			inFreeSpin = false;
			inAutoSpin = false;

			sprite.spriteName = upSpriteName;

			GameInfo.Type.RegisterEventHandler(OnMachineTypeChanged);
		}

		protected void OnDestroy()
		{
			GameInfo.Type.UnregisterEventHandler(OnMachineTypeChanged);
		}

		private void OnPress(bool pressed)
		{
			if (pressed)
			{
				buttonPressed = true;
				holdTriggered = false;
				// Hold deadline: with holdTime 1 and a press at 10 s, Update starts auto-spin at
				// 11 s if the button is still down.
				triggerTime = Time.time + holdTime;

				sprite.spriteName = inFreeSpin ? freeSpinDownSpriteName : downSpriteName;
				return;
			}

			if (!buttonPressed)
			{
				return;
			}

			buttonPressed = false;

			// Once the hold has fired, the release only restores the sprite, so a held press never
			// sends a second spin.
			if (!holdTriggered && stateMachine != null)
			{
				if (inAutoSpin)
				{
					inAutoSpin = false;
					stateMachine.autoSpin = false;
				}
				else
				{
					stateMachine.BroadcastFSMEvent("DidInitiateSpin");
				}
			}

			if (inAutoSpin)
			{
				sprite.spriteName = autoSpinSpriteName;
			}
			else
			{
				sprite.spriteName = inFreeSpin ? freeSpinUpSpriteName : upSpriteName;
			}
		}

		public void Update()
		{
			if (stateMachine != null && stateMachine.slotMachineModel != null)
			{
				// Refreshed each frame so the sprites chosen on press and release match free-spin
				// mode.
				inFreeSpin = stateMachine.slotMachineModel.inFreeSpin;
			}

			if (buttonPressed && !holdTriggered && Time.time >= triggerTime)
			{
				holdTriggered = true;
				inAutoSpin = true;

				if (stateMachine != null)
				{
					stateMachine.autoSpin = true;
					stateMachine.BroadcastFSMEvent("DidInitiateSpin");
				}

				sprite.spriteName = autoSpinSpriteName;
			}
		}

		private void OnMachineTypeChanged(SlotMachineInfo oldMachineInfo, SlotMachineInfo newMachineInfo)
		{
			holdTriggered = false;
			buttonPressed = false;
			inAutoSpin = false;

			if (stateMachine != null)
			{
				stateMachine.autoSpin = false;
			}

			sprite.spriteName = upSpriteName;
		}
	}
}
