/*
 * A SlotsLabelIncrementer for the player's balance label. It overrides Start and defines
 * OnDestroy, which Unity calls when the object is destroyed.
 */
using Wellezo.Casino.Unity.Audio;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Slots.Common.Smartfox;

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    /// <summary>
    /// Script for updating a label of the users current balance when user
    /// balances change based on 'SlotsEvent.Event.SLOTS_BALANCE_CHANGED'.
    /// </summary>
    public class SlotsChipChangedListener : SlotsLabelIncrementer
    {
        public override void Start()
        {
            base.Start();
            SlotsUserData.Instance.ChipsChanged += IncrementToAmount;
            IncrementToAmount(SlotsUserData.Instance.chips);
        }

        /// <summary>
        /// Public, so other scripts can call it as well as Unity.
        /// </summary>
        public void OnDestroy()
        {
            SlotsUserData.Instance.ChipsChanged -= IncrementToAmount;
        }
    }
}
