using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// Between the raise slider's raw position (0 at one end, 1 at the other) and the bet it stands for, evenly
    /// between the slider's limits.
    /// </summary>
    public class SliderRawToScaledValue : Behavior
    {
        public SliderMinMaxLimits limits;

        /// <summary>
        /// The raw position of a bet, 0 at the minimum (or below it) and 1 at the maximum (or above it).
        /// </summary>
        public float ScaledToRaw(long scaled)
        {
            long range = limits.maximum - limits.minimum;
            return range <= 0 ? 1f : UnityEngine.Mathf.Clamp01((float)(scaled - limits.minimum) / range);
        }
    }
}
