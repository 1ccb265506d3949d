/*
 * A pay table entry: a Behavior that holds the sprite for the symbol's picture and the payout
 * details script. Both are taken from a SlotMachinePayTableSymbolModel passed to SetSymbolDetails.
 */
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.UI.Components
{
    /// <summary>
    /// Script for a symbol to be place on a slot machines pay table
    /// </summary>
    public class SlotsPayTableSymbol : Behavior
    {
        public UISprite symbolImage;
        /// <summary>
        /// This component, shown below, has a SetSymbolDetails method that accepts the same
        /// SlotMachinePayTableSymbolModel type.
        /// </summary>
        public SlotsPayTableSymbolPayoutDetails symbolPayoutDetails;

        /// <summary>
        /// Unity calls Start once, before the first frame in which the component is enabled.
        /// </summary>
        public void Start() { }

        /// <summary>
        /// Set the details of the pay table symbol.
        /// </summary>
        /// <param name="symbolDetails">Details to set</param>
        public void SetSymbolDetails(SlotMachinePayTableSymbolModel symbolDetails) { }
    }
}
