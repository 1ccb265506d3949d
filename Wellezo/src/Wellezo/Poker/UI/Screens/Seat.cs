namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// The table's seats, counted from zero.
    /// </summary>
    public enum Seat
    {
        FIRST,
        SECOND,
        THIRD,
        FOURTH,
        FIFTH,
        SIXTH,
        SEVENTH,
        EIGHTH,
        NINTH
    }
}
