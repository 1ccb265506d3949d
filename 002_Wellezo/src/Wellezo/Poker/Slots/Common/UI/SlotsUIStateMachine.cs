using System;

using UnityEngine;

using Wellezo.Casino.Core.ServiceLocator;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Login;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Request;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Poker.Slots.Common.UI.States;
using Wellezo.Slots.Model;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsUIStateMachine : StateMachine, IDisposable
	{
		public const string LogChannel = "SlotsDebug";

		public bool autoSpin;
		public SlotMachineModel slotMachineModel;

		public delegate void UpdateSpinModeCompleteHandler();

		public event UpdateSpinModeCompleteHandler UpdateSpinModeComplete;

		public SlotsUIStateMachine(SlotsUIFSMManager manager)
		{
			if (slotMachineModel != null)
			{
				slotMachineModel.stateMachine = this;
			}

			fsmManager = manager;
			
			GameInfo.Type.RegisterEventHandler(OnMachineTypeChanged);
		}
		
		public SlotsUIFSMManager fsmManager { get; private set; }

		public SlotsSpinModeConfig currentSpinModeConfig { get; private set; }

		public void Dispose()
		{
			GameInfo.Type.UnregisterEventHandler(OnMachineTypeChanged);
		}
		
		private void OnReadyToSpin()
		{
			State state = CurrentState();
			
			if (state == null)
			{
				return;
			}
			
			state.OnEvent(SlotsConstAndEnum.ReadyToSpinState);
		}
		
		public void BroadcastFSMEvent(string eventName)
		{
			fsmManager.BroadcastToUIFSMs(eventName);
		}
		
		public void RequestState(SlotsUIState newState)
		{
			slotMachineModel.gui.EnableUI(newState.GetType().Name.Replace("SlotsUI","").Replace("State",""));
		}

		// Used to handle when caller doesn't know if they will need to change spin modes before 
		// the spin is over
		public void UpdateSpinMode()
		{
			S3Debug.Assert(false, "UpdateSpinMode not defined", ErrorTracker.DoNothing);
		}

		private void OnMachineTypeChanged(SlotMachineInfo oldValue, SlotMachineInfo newValue)
		{
			autoSpin = false;
		}
	}
}
