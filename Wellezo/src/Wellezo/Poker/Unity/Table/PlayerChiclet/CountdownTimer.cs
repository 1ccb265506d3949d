/*
 * A countdown Behavior driven by a named animation. CountdownColor is a serializable pair of
 * percent bounds for when a color shows. The timer keeps the last countdown amount and the
 * animation's base speed.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    [System.Serializable]
    public class CountdownColor
    {
        /// <summary>
        /// Percent of the countdown at which this color starts showing, with stopShowingAtPercent
        /// as its other bound.
        /// </summary>
        public float startShowingAtPercent;
        public float stopShowingAtPercent;
    }

    public class CountdownTimer : Behavior
    {
        public const string AnimationName = "CountDownAnimation";
        /// <summary>
        /// Sentinel for no countdown amount; at -1 it lies below any real duration.
        /// </summary>
        public const float CountdownAmountNotSet = -1.0f;

        private float lastCountdownAmount;
        private float baseAnimationSpeed;

        public CountdownTimer()
        {
        }
     
        #region Countdown API 
        public void Start()
        {
        }

        public void StartNewCountdown(float countdownAmount, float timeElapsed)
        {
        }

        public void FireTimerEndEvent()
        {
        }
        #endregion
    }
}
