/*
 * A Behavior that stores the last SlotMachinePayTableSymbolModel it was given and an isDirty flag.
 * It uses Unity's per-frame Update next to a SetSymbolDetails setter that receives the model.
 */
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.UI.Components
{
    /// <summary>
    /// Script for managing the payout title and values on a slot pay table.
    /// 
    /// These details will be used to populate the given widgets, but only the
    /// quanity of the multipliers that are set. This allows for maximum
    /// flexibility so that the desiner should not need to add more widgets
    /// if the game has less payouts.
    /// </summary>
    public class SlotsPayTableSymbolPayoutDetails : Behavior
    {
        /// <summary>
        /// The model last passed in; it stays null until SetSymbolDetails is first called.
        /// </summary>
        private SlotMachinePayTableSymbolModel symbolDetails;
        /// <summary>
        /// Starts as false, so a freshly created component has no pending change.
        /// </summary>
        private bool isDirty = false;

        public void Start() { }

        /// <summary>
        /// Unity calls Update once per frame while the component is enabled.
        /// </summary>
        public void Update() { }

        /// <summary>
        /// Set the details for the payout of the symbol.
        /// </summary>
        /// <param name="symbolDetails">Symbol to set details from</param>
        public void SetSymbolDetails(SlotMachinePayTableSymbolModel symbolDetails) { }
    }
}
