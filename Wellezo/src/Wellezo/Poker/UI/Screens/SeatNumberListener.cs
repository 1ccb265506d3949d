using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// A view of one seat of the table screen; the screen's SeatManager hands it its seat number and itself.
    /// </summary>
    public abstract class SeatNumberListener : Behavior, ICanSwapAnchors
    {
        /// <summary>
        /// Seat number is the seat number from right to left starting at 1; negative seat numbers indicate the seat
        /// is not set.
        /// </summary>
        public abstract void SetSeatNumber(int seatNumber);

        public virtual void SetSeatManager(SeatManager manager)
        {
        }
    }
}
