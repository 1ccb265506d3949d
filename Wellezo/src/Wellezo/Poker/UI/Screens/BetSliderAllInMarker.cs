using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class BetSliderAllInMarker : Behavior
    {
        public UILabel markerLabel;
        public SliderMinMaxLimits limits;
        public string allInLocKey;
        public string maxBetLocKey;

        public void Awake()
        {
        }

        /// <summary>
        /// The marker at the slider's top says "all in" when the most the user can bet is all their chips, and "max
        /// bet" when the table caps it below that.
        /// </summary>
        public void OnEnable()
        {
            LocalizationService.Get(limits.isAllIn ? allInLocKey : maxBetLocKey, markerLabel);
        }
    }
}
