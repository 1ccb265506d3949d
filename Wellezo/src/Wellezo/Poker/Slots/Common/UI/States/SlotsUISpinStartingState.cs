/*
 * First step of a spin. OnEnter clears auto-spin, checks the server game state for a maintenance
 * error or a global message and reports it, then listens for DidInitiateSpin. It then tells the
 * model a spin is starting, sends the spin and sets the reels turning. The next DidInitiateSpin
 * moves on to the spinning state while the server listener is in a win sequence, and to the
 * requesting state otherwise.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Core.Util;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Poker.Slots.Common.Smartfox.Helpers;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUISpinStartingState : SlotsUIState
	{
		private const string Name = "SlotsUISpinStartingState";

		public SlotsUISpinStartingState(SlotsUIStateMachine machine) : base(machine)
		{
		}

		public override void OnEnter()
		{
			stateMachine.autoSpin = false;

			// Check the error state
			SlotResourcesGlobalErrorConfig errorConfig = ErrorsHelper.GetMessageConfigForState(stateMachine.slotMachineModel.serverListener.gameState, stateMachine.slotMachineModel);

			// Maintenance takes precedence: when it matches, the global message flag is not
			// checked.
			if (errorConfig is SlotResourcesGlobalServerErrorMaintenanceConfig)
			{
				Popup.DismissedEventHandler maintenanceDismiss = delegate(Popup sender, PopupDismissedEventArgs args)
				{
					// Handle logout here
					S3Debug.Log("Handle potential maintenance state");
				};

				PopUpConfigData configData = new PopUpConfigData();
				configData.errorTitle = errorConfig.title;
				configData.errorBody = errorConfig.text;
				configData.localize = false;
				
				ShowErrorPopup(new List<Popup.DismissedEventHandler>( new Popup.DismissedEventHandler[] { maintenanceDismiss }), SlotsUIPopup.Config.MachineErrorPopupConfig, configData);
			}
			else if (GlobalErrorsHelper.GetMessageFlagForState(stateMachine.slotMachineModel.serverListener.gameState, stateMachine.slotMachineModel))
			{
				Popup.DismissedEventHandler globalErrorDismissed = delegate(Popup sender, PopupDismissedEventArgs args)
				{
					// Handler for dismissal: it marks the global message as shown.
					SlotResources.markGlobalMessageShown();
				};

				PopUpConfigData configData = new PopUpConfigData();
				configData.errorTitle = errorConfig.title;
				configData.errorBody = errorConfig.text;
				configData.localize = false;

				ShowErrorPopup(new List<Popup.DismissedEventHandler>(new Popup.DismissedEventHandler[] { globalErrorDismissed }), SlotsUIPopup.Config.MachineErrorPopupConfig, configData);
			}

			// Registered before the model's spin calls, so a DidInitiateSpin raised by them is
			// handled here.
			AddSupportedCommand("DidInitiateSpin", delegate { OnSpinInitiated(); return true; });
			stateMachine.slotMachineModel.SpinStarting();
			stateMachine.slotMachineModel.Spin();
			// Reels spin only when the scene holds a SlotsReelContainer; the state flow goes on
			// without one.
			SlotsReelContainer reels = Object.FindObjectOfType<SlotsReelContainer>();
			if (reels != null)
			{
				reels.SpinMachine();
			}
		}
		
		protected void OnSpinInitiated()
		{
			S3Debug.Log("STARTING");
			
			if (stateMachine.slotMachineModel.serverListener.isWinSequence)
			{
				TransitionTo(SlotsConstAndEnum.SpinningState);
				return;
			}

			// In the win-sequence branch the command stays registered; here it is removed after
			// the transition is requested.
			TransitionTo(SlotsConstAndEnum.RequestingState);
			RemoveSupportedCommand("DidInitiateSpin");
		}

		private void RemoveListeners()
		{
			RemoveSupportedCommand("DidInitiateSpin");
		}
	}
}
