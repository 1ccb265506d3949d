using Wellezo.Casino.Utility;

namespace Wellezo.Poker.UI.Screens
{
    public class ConfirmActionButton : BetActionButton
    {
        public PokerBetSlider raiseSlider;
        public SliderMinMaxLimits limits;

        public void Start()
        {
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        public override void OnPress(bool isDown)
        {
        }

        public void ConfirmRaise()
        {
        }

        private void OnGameEvent(string name, CheckableDictionary dict)
        {
        }
    }
}
