/*
 * A PayLine subclass that tracks whether the line is active in a private flag. It has two setters:
 * one that takes the state as a bool, and a silent one.
 */
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.UI
{
    /// <summary>
    /// Script designed to manage the paylines while in a slots game
    /// </summary>
    public class ActivePayLine : PayLine
    {
        /// <summary>
        /// Starts as false, so a new pay line begins inactive.
        /// </summary>
        private bool internalIsLineActive = false;

        /// <summary>
        /// Set a pay line as active or inactive without firing its events.
        /// </summary>
        public void SetLineActiveSilently()
        {
            this.previouslyActive = this.internalIsLineActive;
        }

        /// <summary>
        /// The active state of this pay line.
        /// </summary>
        public void SetLineActive(bool active)
        {
            this.internalIsLineActive = active;
        }

        protected override bool isLineActive
        {
            get { return this.internalIsLineActive; }
        }
    }
}
