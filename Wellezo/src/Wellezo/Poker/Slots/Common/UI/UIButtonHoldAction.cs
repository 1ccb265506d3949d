/*
 * Holds the settings and state for a press-and-hold button: a hold duration set in the inspector,
 * a computed trigger time, pressed and can-trigger flags, and a list of NGUI EventDelegate actions
 * meant to fire after a long enough hold. NGUI's OnPress message and Unity's per-frame Update are
 * its two entry points, and both work on the same private press and timing fields.
 */
using System.Collections.Generic;

namespace Wellezo.Poker.Slots.Common.UI
{
    public class UIButtonHoldAction : Wellezo.Casino.Unity.Behavior
    {
        /// <summary>
        /// amount to wait before triggering actions
        /// </summary>
        public float holdDuration;

        /// <summary>
        /// time when action can be triggered
        /// </summary>
        private float triggerTime;

        /// <summary>
        /// flag for if holding long enough to trigger
        /// </summary>
        private bool canTrigger;

        /// <summary>
        /// is the button currently pressed
        /// </summary>
        private bool isPressed;

        /// <summary>
        /// list of action to trigger when holding down for duration
        /// </summary>
        public List<EventDelegate> onHoldAction;

        /// <summary>
        /// initialize references to needed components
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// record mouse press and time
        /// </summary>
        /// <param name="pressed"></param>
        private void OnPress(bool pressed)
        {

        }

        /// <summary>
        /// used to see if timer has completed and trigger action
        /// </summary>
        public void Update()
        {
        }
    }
}
