using Wellezo.Casino;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Slots.Common.Smartfox;

namespace Wellezo.Poker.Slots.Common.Auth
{
    public class SlotsUserData : Singleton<SlotsUserData>
    {
        public delegate void ChipsChangedEventHandler(long chips);

        public event ChipsChangedEventHandler ChipsChanged;

        /// <summary>
        /// The login answer's field that holds the player's chips.
        /// </summary>
        public const string ChipsKey = "chips";

        private PokerUserData pokerUserData;

        public long chips { get; private set; }

        /// <summary>
        /// The count starts at the player's chips that the client holds after login (its poker user data); each
        /// spin takes its bet from the chips and adds its payout.
        /// </summary>
        public SlotsUserData()
        {
            pokerUserData = CasinoApp.Instance != null && CasinoApp.Instance.user != null ? CasinoApp.Instance.user.userData as PokerUserData : null;
            chips = pokerUserData != null ? pokerUserData.GetLongProperty(ChipsKey) : 0;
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
