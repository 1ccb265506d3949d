namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// What the raise slider tells its chip animators when it moves.
    /// </summary>
    public class SliderEventArgs : System.EventArgs
    {
    }
}
