/*
 * Places labelled markers along the bet slider at set percents between the least and the most bet.
 * Awake sorts the markers once. Start writes every label and position, and each later enable
 * writes them again so they follow new limits. A marker's x position comes from the same amount
 * mapped back onto the slider.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Localization;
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
            markers.Sort();
        }

        private void Start()
        {
            UpdateLabels();
            // OnEnable runs before Start on the first activation. The flag keeps that first call
            // from writing labels, so Start does it once and later enables do it again.
            shouldUpdateOnEnable = true;
        }

        private void OnEnable()
        {
            if (shouldUpdateOnEnable)
            {
                UpdateLabels();
            }
        }

        /// <summary>
        /// Each marker stands at its percent of the way from the least to the most bet, and says that bet, that
        /// fraction or that percent, as the style asks.
        /// </summary>
        private void UpdateLabels()
        {
            foreach (SliderMarker marker in markers)
            {
                switch (style)
                {
                    case MarkerStyle.MonetaryValueMarkers:
                        LocalizationService.Get(MonetaryValueMarkerString, marker.markerLabel, LocalizationService.MakeLocalizedMoneyString(Value(marker), false));
                        break;
                    case MarkerStyle.FractionMarkers:
                        // Dividing by the greatest common divisor reduces the fraction: 25% gives
                        // divisor 25, so 1/4, and 0% gives 0/1.
                        int divisor = Divisor(marker.percentAmount, 100);
                        LocalizationService.Get(FractionMarkerString, marker.markerLabel, marker.percentAmount / divisor, 100 / divisor);
                        break;
                    default:
                        LocalizationService.Get(PercentMarkerString, marker.markerLabel, marker.percentAmount);
                        break;
                }
                SetPosition(marker);
            }
        }

        private void SetPosition(SliderMarker marker)
        {
            Transform label = marker.markerLabel.transform;
            float raw = sliderRawToScaled.ScaledToRaw(Value(marker));
            // The amount is mapped back to a raw slider position, and subtracting the pivot offset
            // makes x relative to the widget's pivot; e.g. raw 0.75, a centre pivot of 0.5 and
            // width 400 give 100.
            label.localPosition = new Vector3((raw - sliderSizeWidget.pivotOffset.x) * sliderSizeWidget.width, label.localPosition.y, label.localPosition.z);
        }

        private long Value(SliderMarker marker)
        {
            // Long arithmetic multiplies before dividing, so the only truncation is at the end:
            // min 100, max 1100 and 25% give 100 + 1000 * 25 / 100 = 350.
            return minMaxLimits.minimum + (minMaxLimits.maximum - minMaxLimits.minimum) * marker.percentAmount / 100;
        }

        private static int Divisor(int a, int b)
        {
            // Euclid's algorithm: Divisor(25, 100) calls Divisor(100, 25), then Divisor(25, 0),
            // which returns 25. Math.Max keeps the result at least 1.
            return b == 0 ? Math.Max(a, 1) : Divisor(b, a % b);
        }
    }
}
