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

		public override void OnEnter()
		{
			RemoveListeners();
			TransitionTo(SlotsConstAndEnum.StoppedState);
		}

		private void RemoveListeners()
		{
			RemoveSupportedCommand("DidInitiateSpin");
		}
	}
}
