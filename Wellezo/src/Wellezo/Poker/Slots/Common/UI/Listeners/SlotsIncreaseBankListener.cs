/*
 * A SlotsBehavior for an increase-bank control. It exposes one public method that takes no
 * arguments, so a button can call it.
 */

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    /// <summary>
    /// Script for managing events that fire when a user wants to increase their
    /// bank bet size.
    /// </summary>
    public class SlotsIncreaseBankListener : SlotsBehavior
    {
        public void IncreaseBank()
        {
            stateMachine.slotMachineModel.IncreaseBank();
        }
    }
}
