/*
 * Serializable pair of a seat count and the seat anchors used for it.
 */
namespace Wellezo.Poker.UI.Screens
{
    [System.Serializable]
    public class AnchorConfiguration
    {
        public int numberOfSeats;
        public SeatAnchor[] seatAnchors;
    }
}
