using System;
using System.Collections.Generic;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public partial class BetSliderMarkers : Behavior
    {
        private const string LogChannel = "BetSliderMarkers";
        private const string MonetaryValueMarkerString = "betcontrols.SliderMarkerMonetaryValue";
        private const string FractionMarkerString = "betcontrols.SliderMarkerFraction";
        private const string PercentMarkerString = "betcontrols.SliderMarkerPercent";

        [Serializable]
        public partial class SliderMarker : IComparable<SliderMarker>
        {
            public int percentAmount;
            public UILabel markerLabel;
        }

        public enum MarkerStyle
        {
            MonetaryValueMarkers = 0,
            FractionMarkers = 1,
            PercentMarkers = 2
        }

        public SliderMinMaxLimits minMaxLimits;
        public UIWidget sliderSizeWidget;
        public SliderRawToScaledValue sliderRawToScaled;
        public List<SliderMarker> markers;
        public MarkerStyle style;

        private bool shouldUpdateOnEnable;

        public void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
        }

        private void UpdateLabels()
        {
        }

        private void SetPosition(SliderMarker marker)
        {
        }
    }
}
