/*
 * A LineRendererPayLineAnimation with settings for flicker count, on and off durations, end hold
 * time and alpha. It overrides Start, PlayOnce, PlayLoop and Stop.
 */

namespace Wellezo.Poker.Slots.Common.UI
{
    /// <summary>
    /// Animation of number of loops of flickering between dark and bright paylines over symbols with max length.
    /// </summary>
    public class FlickerPayLineAnimation : LineRendererPayLineAnimation
    {
        /// <summary>
        /// The number of flickers in one pass.
        /// </summary>
        public int flickerTimes;
        public float onDuration;
        public float offDuration;
        public float endHoldDuration;
        public float alpha;
        /// <summary>
        /// This defaults to true unless the inspector changes it.
        /// </summary>
        public bool loop = true;

        /// <summary>
        /// Overrides the Start method of LineRendererPayLineAnimation.
        /// </summary>
        protected override void Start() { }

        protected override void PlayOnce() { }

        protected override void PlayLoop() { }

        protected override void Stop() { }
    }
}
