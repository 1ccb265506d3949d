using Wellezo.Casino;
using Wellezo.Poker.Auth;

namespace Wellezo.Poker.Slots.Common.Auth
{
    public class SlotsUserData : Singleton<SlotsUserData>
    {
        public delegate void ChipsChangedEventHandler(long chips);

        public event ChipsChangedEventHandler ChipsChanged;

        private PokerUserData pokerUserData;

        public long chips { get; private set; }
        
        public void SetChips(long chips)
        {
        }
    }
}
