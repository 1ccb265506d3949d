namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// The anchor object a seat's view sits under in one seat layout (AnchorConfiguration).
    /// </summary>
    public class SeatAnchor : Wellezo.Casino.Unity.Behavior
    {
    }
}
