/*
 * A SlotsBehavior for a decrease-bet control. It exposes one public method that takes no
 * arguments, so a button can call it.
 */

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    /// <summary>
    /// Script for managing events that fire when a user wants to decrease their
    /// bet amount.
    /// </summary>
    public class SlotsDecreaseBetListener : SlotsBehavior
    {
        public void DecreaseBet()
        {
            stateMachine.slotMachineModel.DecreaseBetAmount();
        }
    }
}
