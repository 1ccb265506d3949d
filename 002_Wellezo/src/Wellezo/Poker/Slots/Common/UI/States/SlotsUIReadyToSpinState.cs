namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUIReadyToSpinState : SlotsUIState
	{
		private const string Name = "SlotsUIReadyToSpinState";

		public override void OnExit()
		{
		}
	}
}
