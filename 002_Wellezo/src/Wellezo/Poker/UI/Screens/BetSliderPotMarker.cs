using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class BetSliderPotMarker : Behavior
    {
        private const string LeverKey = "feature.UnifiedClient.ShowPotMarkerOnRaiseSlider";

        public SliderMinMaxLimits minMaxLimits;
        public GameObject potMarker;
        public UIWidget sliderSizeWidget;
        public SliderRawToScaledValue sliderRawToScaled;
        public string markerFormatString;
        public string labelLocKey;

        private UILabel markerLabel;
        private bool showPotMarker;
        private string markerPrefix;

        public void Awake()
        {
        }

        public void OnEnable()
        {
        }
    }
}
