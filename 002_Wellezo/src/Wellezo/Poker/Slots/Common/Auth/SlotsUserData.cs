using Wellezo.Casino;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Slots.Common.Smartfox;

namespace Wellezo.Poker.Slots.Common.Auth
{
    public class SlotsUserData : Singleton<SlotsUserData>
    {
        public delegate void ChipsChangedEventHandler(long chips);

        public event ChipsChangedEventHandler ChipsChanged;

        private PokerUserData pokerUserData;

        public long chips { get; private set; }

        /// <summary>
        /// Each spin takes its bet from the chips and adds its payout.
        /// </summary>
        public SlotsUserData()
        {
            SlotsSession.Instance.spinSuccess += spin => SetChips(chips - spin.bet + spin.payout);
        }
        
        public void SetChips(long chips)
        {
            this.chips = chips;
            if (ChipsChanged != null)
            {
                ChipsChanged(chips);
            }
        }
    }
}
