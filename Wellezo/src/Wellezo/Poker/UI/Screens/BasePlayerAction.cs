/*
 * Keeps the seat number a SeatNumberListener is given, for derived actions to use along with their
 * PlayMaker FSM.
 */
namespace Wellezo.Poker.UI.Screens
{
    public class BasePlayerAction : SeatNumberListener
    {
        public PlayMakerFSM fsm;

        protected int seatNumber;

        public override void SetSeatNumber(int seatNumber)
        {
            this.seatNumber = seatNumber;
        }
    }
}
