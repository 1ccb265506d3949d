/*
 * A SlotsLabelIncrementer for the winnings label. It overrides Start and defines OnDestroy, a
 * protected handler that receives the old and new winnings, and public methods that refresh the
 * label and apply a payout. A constant holds the name of its log channel.
 */
using UnityEngine;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Poker.Slots.Common.Smartfox;

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    /// <summary>
    /// Script for updating a label with a natural counting sound based on the users
    /// winnings when their winnings change.
    /// </summary>
    public class SlotsWinningsAmountChangedListener : SlotsLabelIncrementer
    {
        /// <summary>
        /// The log channel name for this class, kept in one constant.
        /// </summary>
        private const string LogChannel = "SlotsDebug";

        public override void Start()
        {
            base.Start();
            stateMachine.slotMachineModel.WinningsChanged += OnWinningsChanged;
            UpdateWinLabel();
        }

        private void OnDestroy()
        {
            if (stateMachine != null)
            {
                stateMachine.slotMachineModel.WinningsChanged -= OnWinningsChanged;
            }
        }

        /// <summary>
        /// Both values are long, for example 0 to 500 after a win, so the handler sees the size of
        /// the change.
        /// </summary>
        protected void OnWinningsChanged(long oldWinnings, long newWinnings)
        {
            IncrementToAmount(newWinnings);
        }

        public void UpdateWinLabel()
        {
            UpdateLabel(stateMachine.slotMachineModel.winnings);
        }

        /// <summary>
        /// Takes the payout index, whether auto spin is running and the machine type as a string.
        /// </summary>
        public void UpdatePayout(int payoutIndex, bool isInAutoSpin, string machineType)
        {
            IncrementByAmount(stateMachine.slotMachineModel.spinResponse.payoutEntries[payoutIndex].payoutAmount);
        }
    }
}
