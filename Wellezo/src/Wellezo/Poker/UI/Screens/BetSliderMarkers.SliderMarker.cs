namespace Wellezo.Poker.UI.Screens
{
    public partial class BetSliderMarkers
    {
        public partial class SliderMarker
        {
            /// <summary>
            /// Markers sort along the slider, by their percent.
            /// </summary>
            public int CompareTo(SliderMarker other)
            {
                return other == null ? 1 : percentAmount.CompareTo(other.percentAmount);
            }
        }
    }
}
