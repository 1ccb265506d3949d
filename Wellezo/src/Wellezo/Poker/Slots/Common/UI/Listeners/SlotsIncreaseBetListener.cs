/*
 * A SlotsBehavior for an increase-bet control. It exposes a single public method with no
 * arguments, IncreaseBet, which a button can call.
 */
using UnityEngine;
using Wellezo.Casino.Unity.Audio;

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    /// <summary>
    /// Script for managing events that fire when a user wants to increase their
    /// bet amount.
    /// </summary>
    public class SlotsIncreaseBetListener : SlotsBehavior
    {
        public void IncreaseBet()
        {
            stateMachine.slotMachineModel.IncreaseBetAmount();
        }
    }
}
