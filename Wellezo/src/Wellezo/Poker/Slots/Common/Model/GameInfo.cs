/*
 * The machine being played, for the slots views that follow it: Type holds the info of the machine
 * the model loaded last and tells its listeners the old and the new one when it changes.
 */
namespace Wellezo.Poker.Slots.Common.Model
{
	public static class GameInfo
	{
		public static readonly MachineType Type = new MachineType();

		public class MachineType
		{
			private SlotMachineModel.PropertyChangedEventHandler<SlotMachineInfo> changed = delegate { };

			public SlotMachineInfo value { get; private set; }

			public void RegisterEventHandler(SlotMachineModel.PropertyChangedEventHandler<SlotMachineInfo> handler)
			{
				changed += handler;
			}

			public void UnregisterEventHandler(SlotMachineModel.PropertyChangedEventHandler<SlotMachineInfo> handler)
			{
				changed -= handler;
			}

			public void Set(SlotMachineInfo oldValue, SlotMachineInfo newValue)
			{
				value = newValue;
				changed(oldValue, newValue);
			}
		}
	}
}
