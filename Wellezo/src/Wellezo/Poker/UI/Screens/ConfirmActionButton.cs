using System;
using Wellezo.Casino.Utility;
using PokerBetSlider = Wellezo.Poker.UI.FineTunableSlider;

namespace Wellezo.Poker.UI.Screens
{
    public class ConfirmActionButton : BetActionButton
    {
        public PokerBetSlider raiseSlider;
        public SliderMinMaxLimits limits;

        public void Start()
        {
        }

        /// <summary>
        /// Each time the bet controls show, the raise slider spans the limits and starts at the least raise.
        /// </summary>
        private void OnEnable()
        {
            raiseSlider.Initialize(limits.minimum, limits.minimum, limits.maximum);
        }

        private void OnDisable()
        {
        }

        public override void OnPress(bool isDown)
        {
            if (!isDown)
            {
                ConfirmRaise();
            }
        }

        /// <summary>
        /// Raises by the amount the slider shows, kept within the limits.
        /// </summary>
        public void ConfirmRaise()
        {
            betAction.raiseAmount = Math.Min(Math.Max(raiseSlider.amount, limits.minimum), limits.maximum);
            ExecuteAction();
        }

        private void OnGameEvent(string name, CheckableDictionary dict)
        {
        }
    }
}
