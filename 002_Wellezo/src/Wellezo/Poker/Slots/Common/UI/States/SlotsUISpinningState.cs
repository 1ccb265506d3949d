using UnityEngine;

using Wellezo.Casino.Core.ServiceLocator;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUISpinningState : SlotsUIState
	{
		private const string Name = "SlotsUISpinningState";

		private bool clickedSpinButtonInState;
		
		// spin duration is in seconds
		private float currentSpinDuration;

		private void ProcessSpinResponse()
		{
		}
		
		private void RemoveListeners()
		{
		}
		
		private void TransitionToSpinStopState()
		{
			TransitionTo(SlotsConstAndEnum.SpinStoppingState);
		}
	}
}
