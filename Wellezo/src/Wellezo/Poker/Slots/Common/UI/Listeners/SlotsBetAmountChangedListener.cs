/*
 * A SlotsLabelIncrementer for the bet amount label. It overrides Start, holds a private handler
 * that receives the old and new amounts, and defines OnDestroy.
 */
using UnityEngine;
using Wellezo.Poker.Slots.Common.Smartfox;

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    /// <summary>
    /// Script for updating a label when SlotsBetAmount events are triggered.
    /// </summary>
    public class SlotsBetAmountChangedListener : SlotsLabelIncrementer
    {
        public override void Start()
        {
            base.Start();
            stateMachine.slotMachineModel.betModel.BetAmountChanged += IncrementBetAmount;
            IncrementToAmount(stateMachine.slotMachineModel.betModel.betAmount);
        }

        /// <summary>
        /// Both amounts arrive as long values, so the handler sees both ends of a change, for
        /// example 100 to 250.
        /// </summary>
        private void IncrementBetAmount(long oldVal, long newVal)
        {
            IncrementToAmount(newVal);
        }

        /// <summary>
        /// Unity calls this when the component or its GameObject is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            if (stateMachine != null)
            {
                stateMachine.slotMachineModel.betModel.BetAmountChanged -= IncrementBetAmount;
            }
        }
    }
}
