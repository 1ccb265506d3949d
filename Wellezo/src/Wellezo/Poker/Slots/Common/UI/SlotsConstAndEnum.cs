/*
 * The names of the slots UI states, which the states hand to TransitionTo and the machine sends as
 * events. The spin request goes out from the spinning state, so requesting names that state.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	public static class SlotsConstAndEnum
	{
		public const string ReadyToSpinState = "SlotsUIReadyToSpinState";
		public const string SpinStartingState = "SlotsUISpinStartingState";
		public const string SpinningState = "SlotsUISpinningState";
		public const string RequestingState = SpinningState;
		public const string SpinStoppingState = "SlotsUISpinStoppingState";
		public const string StoppedState = "SlotsUIStoppedState";
		public const string PayingOutState = "SlotsUIPayingOutState";
	}
}
