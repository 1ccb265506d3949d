/*
 * Component holding the machine config that the spin states read through the FSM manager.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsUIConfig : SlotsBehavior
	{
		public SlotsMachineConfig machineConfig;
	}
}
