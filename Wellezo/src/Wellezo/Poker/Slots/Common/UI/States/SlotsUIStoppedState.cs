/*
 * Runs once the reels have stopped: OnEnter moves straight on, to the paying out state when the
 * model's winnings are above 0 and back to ready to spin otherwise. The popup dismissal handlers
 * lead to the same choice.
 */
using UnityEngine;

using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Core.Util;
using Wellezo.Poker.Slots.Common.Model;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUIStoppedState : SlotsUIState
	{
		private const string Name = "SlotsUIStoppedState";

		public SlotsUIStoppedState(SlotsUIStateMachine machine) : base(machine)
		{
		}

		public override void OnEnter()
		{
			TransitionToNextSpinState();
		}
		
		private void OnSpinModeExited(Popup sender, PopupDismissedEventArgs args)
		{
			TransitionToNextSpinState();
		}

		private void OnUpdateSpinModeCompleted()
		{
			// Unsubscribes itself, so it runs once per subscription.
			stateMachine.UpdateSpinModeComplete -= OnUpdateSpinModeCompleted;
		}
		
		private void OnSpinModeEntered(Popup sender, PopupDismissedEventArgs args)
		{
			TransitionToNextSpinState();
		}
		
		private void TransitionToNextSpinState()
		{
			S3Debug.Log("[Slot Machine State] exiting stopped");
			// Example: winnings of 0 go to ready to spin and winnings of 50 to paying out;
			// negative winnings also go to ready to spin.
			TransitionTo(stateMachine.slotMachineModel.winnings > 0 ? SlotsConstAndEnum.PayingOutState : SlotsConstAndEnum.ReadyToSpinState);
		}
	
		private void EnterSpinMode(SlotsSpinModeConfig modeConfig, Popup.DismissedEventHandler enterPopupDismissed)
		{
			if (modeConfig.enterPopupInfo.isValid() && stateMachine.slotMachineModel != null)
			{
				stateMachine.slotMachineModel.inFreeSpin = true;
				
				StopSound(modeConfig.exitSound);
				PlaySound(modeConfig.enterSound);
			}
		}
		
		private void ExitSpinMode(SlotsSpinModeConfig modeConfig, Popup.DismissedEventHandler exitPopupDismissed)
		{
			if (modeConfig.exitPopupInfo.isValid() && stateMachine.slotMachineModel != null)
			{
				stateMachine.slotMachineModel.inFreeSpin = false;

				StopSound(modeConfig.enterSound);
				StopSound(modeConfig.spinSound);
				PlaySound(modeConfig.exitSound);
			}
		}
	}
}
