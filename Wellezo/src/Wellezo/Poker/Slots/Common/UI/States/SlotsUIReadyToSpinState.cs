/*
 * Ready state: DidInitiateSpin moves to the spin starting state, and the command exists only
 * between OnEnter and OnExit.
 */
namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUIReadyToSpinState : SlotsUIState
	{
		private const string Name = "SlotsUIReadyToSpinState";

		public SlotsUIReadyToSpinState(SlotsUIStateMachine machine) : base(machine)
		{
		}

		public override void OnEnter()
		{
			AddSupportedCommand("DidInitiateSpin", delegate { TransitionTo(SlotsConstAndEnum.SpinStartingState); return true; });
		}

		public override void OnExit()
		{
			RemoveSupportedCommand("DidInitiateSpin");
		}
	}
}
