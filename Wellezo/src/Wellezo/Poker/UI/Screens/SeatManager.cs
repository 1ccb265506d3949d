using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// Added by the table screen: hands each seat view under the screen its seat number, the number of the seat
    /// anchor it sits under (an object named SeatAnchorPrefix and the seat number, from 1), and a negative number
    /// to a view under none.
    /// </summary>
    public class SeatManager : Behavior
    {
        public const string SeatAnchorPrefix = "Seat";
        public const int NoSeat = -1;

        private void Start()
        {
            this.AssignSeats();
        }

        public void AssignSeats()
        {
            foreach (SeatNumberListener listener in this.GetComponentsInChildren<SeatNumberListener>(true))
            {
                listener.SetSeatManager(this);
                listener.SetSeatNumber(SeatNumberOf(listener.transform));
            }
        }

        public static int SeatNumberOf(Transform view)
        {
            int seatNumber;
            for (Transform anchor = view; anchor != null; anchor = anchor.parent)
            {
                if (anchor.name.StartsWith(SeatAnchorPrefix) && int.TryParse(anchor.name.Substring(SeatAnchorPrefix.Length), out seatNumber))
                {
                    return seatNumber;
                }
            }
            return NoSeat;
        }

        /// <summary>
        /// The table's seat (from 0) that a view's seat number (from 1) shows.
        /// </summary>
        public static int TableSeat(int seatNumber)
        {
            return seatNumber - 1;
        }
    }
}
