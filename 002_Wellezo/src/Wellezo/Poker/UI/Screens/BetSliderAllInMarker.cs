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

        public void OnEnable()
        {
        }
    }
}
