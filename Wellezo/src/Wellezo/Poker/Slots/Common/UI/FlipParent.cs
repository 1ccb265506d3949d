/*
 * A Behavior configured with a flip axis and a duration in seconds. It keeps a private parent
 * GameObject and a tween name, set up in Start and used again in OnDestroy.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Slots.Common.UI
{
    public class FlipParent : Behavior
    {
        /// <summary>
        /// The explicit values keep the integers that Unity serializes for this field stable if the
        /// members are reordered.
        /// </summary>
        public enum FlipAxis
        {
            Vertical = 0,
            Horizontal = 1,
        }

        /// <summary>
        /// The length of the flip, in seconds.
        /// </summary>
        public float durationInSeconds;
        public FlipAxis axis;

        private GameObject parentObject;
        private string tweenName;

        public void Start() { }

        public void OnDestroy() { }
    }
}
