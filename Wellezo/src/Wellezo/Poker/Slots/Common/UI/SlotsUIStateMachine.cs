using System;

using UnityEngine;

using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Request;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Poker.Slots.Common.UI.States;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsUIStateMachine : StateMachine, IDisposable
	{
		public const string LogChannel = "SlotsDebug";

		public bool autoSpin;
		public SlotMachineModel slotMachineModel = new SlotMachineModel();

		public delegate void UpdateSpinModeCompleteHandler();

		public event UpdateSpinModeCompleteHandler UpdateSpinModeComplete;

		public SlotsUIStateMachine(SlotsUIFSMManager manager)
		{
			if (slotMachineModel != null)
			{
				slotMachineModel.stateMachine = this;
				slotMachineModel.ReadyToSpin += OnReadyToSpin;
				slotMachineModel.SpinInitiated += OnSpinInitiated;
			}

			fsmManager = manager;
			
			GameInfo.Type.RegisterEventHandler(OnMachineTypeChanged);
		}
		
		public SlotsUIFSMManager fsmManager { get; private set; }

		public SlotsSpinModeConfig currentSpinModeConfig { get; private set; }

		/// <summary>
		/// The model of the player at this machine, as the PlayMaker actions name it.
		/// </summary>
		public SlotMachineModel loggedInPlayerModel
		{
			get { return slotMachineModel; }
		}

		/// <summary>
		/// The state the machine is in; null before the machine's game is joined.
		/// </summary>
		public State CurrentState()
		{
			return currentState;
		}

		/// <summary>
		/// An event of the UI's FSMs (such as the spin button's "DidInitiateSpin") for the current state.
		/// The server's answers arrive on the connection's thread, so one event is handled at a time.
		/// </summary>
		public void SendSlotsEvent(string eventName)
		{
			lock (this)
			{
				SendEvent(eventName, null);
			}
		}

		/// <summary>
		/// Enters the state of the given name (SlotsConstAndEnum).
		/// </summary>
		public void TransitionTo(string stateName)
		{
			RequestState((SlotsUIState)Activator.CreateInstance(Type.GetType(typeof(SlotsUIState).Namespace + "." + stateName), this));
		}

		/// <summary>
		/// The model tells each spin it sends and each spin answered.
		/// </summary>
		private void OnSpinInitiated()
		{
			SendSlotsEvent("DidInitiateSpin");
		}

		public void Dispose()
		{
			GameInfo.Type.UnregisterEventHandler(OnMachineTypeChanged);
			slotMachineModel.ReadyToSpin -= OnReadyToSpin;
			slotMachineModel.SpinInitiated -= OnSpinInitiated;
		}
		
		private void OnReadyToSpin()
		{
			lock (this)
			{
				State state = CurrentState();

				if (state == null)
				{
					TransitionTo(SlotsConstAndEnum.ReadyToSpinState);
					return;
				}

				state.OnEvent(SlotsConstAndEnum.ReadyToSpinState, null);
			}
		}
		
		public void BroadcastFSMEvent(string eventName)
		{
			fsmManager.BroadcastToUIFSMs(eventName);
		}
		
		public void RequestState(SlotsUIState newState)
		{
			slotMachineModel.gui.EnableUI(newState.GetType().Name.Replace("SlotsUI","").Replace("State",""));
			base.RequestState(newState);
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
