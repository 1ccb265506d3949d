/*
 * Shows a pot-size marker on the bet slider when a lever turns it on. Awake reads the lever, the
 * label and the localized prefix once. Each enable then places and labels the marker, or hides it.
 */
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Table;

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
            // true includes inactive children, since the marker object may be inactive when Awake
            // runs.
            markerLabel = potMarker.GetComponentInChildren<UILabel>(true);
            showPotMarker = CasinoApp.Instance.levers.Get(LeverKey, false);
            markerPrefix = LocalizationService.Get(labelLocKey);
        }

        /// <summary>
        /// Where the lever turns it on, the marker stands at the pot's size on the slider and says it, while the pot
        /// lies between the least and the most bet; it is hidden otherwise.
        /// </summary>
        public void OnEnable()
        {
            PokerTableModel table = PokerTableFeature.CurrentTable;
            // With no current table the pot counts as 0, so the marker shows only if the least bet
            // is 0 or lower.
            long pot = table == null ? 0 : table.potSize;
            bool shown = showPotMarker && pot >= minMaxLimits.minimum && pot <= minMaxLimits.maximum;
            potMarker.SetActive(shown);
            if (!shown)
            {
                return;
            }
            Transform marker = potMarker.transform;
            float raw = sliderRawToScaled.ScaledToRaw(pot);
            marker.localPosition = new Vector3((raw - sliderSizeWidget.pivotOffset.x) * sliderSizeWidget.width, marker.localPosition.y, marker.localPosition.z);
            // The format string gets the prefix as {0} and the money string as {1}.
            markerLabel.text = string.Format(markerFormatString, markerPrefix, LocalizationService.MakeLocalizedMoneyString(pot, false));
        }
    }
}
