using UnityEngine;

using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUISpinningState : SlotsUIState
	{
		private const string Name = "SlotsUISpinningState";

		public SlotsUISpinningState(SlotsUIStateMachine machine) : base(machine)
		{
		}

		private bool clickedSpinButtonInState;
		
		// spin duration is in seconds
		private float currentSpinDuration;

		/// <summary>
		/// Waits for the server's answer to the spin, which the model tells as its second spin event.
		/// </summary>
		public override void OnEnter()
		{
			clickedSpinButtonInState = false;
			currentSpinDuration = stateMachine.fsmManager != null && stateMachine.fsmManager.slotsUIConfig != null ? stateMachine.fsmManager.slotsUIConfig.machineConfig.spinDuration : 0.0f;
			AddSupportedCommand("DidInitiateSpin", delegate { ProcessSpinResponse(); return true; });
		}

		private void ProcessSpinResponse()
		{
			RemoveListeners();
			TransitionToSpinStopState();
		}
		
		private void RemoveListeners()
		{
			RemoveSupportedCommand("DidInitiateSpin");
		}
		
		private void TransitionToSpinStopState()
		{
			TransitionTo(SlotsConstAndEnum.SpinStoppingState);
		}
	}
}
