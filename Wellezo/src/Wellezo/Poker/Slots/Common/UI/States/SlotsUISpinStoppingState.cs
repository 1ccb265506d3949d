using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Slots.Common.Model;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUISpinStoppingState : SlotsUIState
	{
		private const string Name = "SlotsUISpinStoppingState";

		public SlotsUISpinStoppingState(SlotsUIStateMachine machine) : base(machine)
		{
		}

		private const float ReelStopDelay = 0.15f;

		/// <summary>
		/// The machine's reels, where the scene holds them, spin for the machine's spin duration, then stop one after
		/// the other where the spin's answer says.
		/// </summary>
		public override void OnEnter()
		{
			RemoveListeners();
			SlotsReelContainer reels = Object.FindObjectOfType<SlotsReelContainer>();
			if (reels != null && stateMachine.slotMachineModel.spinResponse != null)
			{
				Wellezo.Casino.Utility.CheckableList stops = new Wellezo.Casino.Utility.CheckableList(stateMachine.slotMachineModel.spinResponse.reels.ConvertAll(reel => (object)reel.position));
				float spinDuration = stateMachine.fsmManager.slotsUIConfig != null ? stateMachine.fsmManager.slotsUIConfig.machineConfig.spinDuration : 0.0f;
				reels.StartCoroutine(delegate { reels.StopMachineAtSymbols(stops, ReelStopDelay); }, spinDuration);
			}
			TransitionTo(SlotsConstAndEnum.StoppedState);
		}

		private void RemoveListeners()
		{
			RemoveSupportedCommand("DidInitiateSpin");
		}
	}
}
