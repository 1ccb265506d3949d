/*
 * Passes each new machine info to the assigned reel symbol container, listening for machine type
 * changes from Start until OnDestroy; nothing happens while no container is assigned.
 */
using Wellezo.Poker.Slots.Common.Model;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsMachineInfoProvider : SlotsBehavior
	{
		public ReelSymbolContainer reelSymbolContainer;

		public override void Start()
		{
			base.Start();
			GameInfo.Type.RegisterEventHandler(OnMachineTypeChanged);
		}

		public void OnDestroy()
		{
			GameInfo.Type.UnregisterEventHandler(OnMachineTypeChanged);
		}

		private void OnMachineTypeChanged(SlotMachineInfo oldMachineInfo, SlotMachineInfo newMachineInfo)
		{
			if (reelSymbolContainer != null)
			{
				reelSymbolContainer.SetMachineInfo(newMachineInfo);
			}
		}
	}
}
