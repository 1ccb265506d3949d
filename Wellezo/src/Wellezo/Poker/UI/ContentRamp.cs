/*
 * Turns objects on or off as a FloatLerpWrapper reports new values. Each item has a threshold and
 * is active when the value has reached it, or, if the item is inverted, when the value has not
 * reached it. Items change only on value updates, not at start-up.
 */
using UnityEngine;

using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI
{
    public class ContentRamp : Behavior
    {
        [System.Serializable]
        public class RampItem
        {
            public float rampValue;
            public GameObject rampTarget;
            public bool invertRamp;
        }

        [SerializeField]
        private FloatLerpWrapper valueProvider;

        [SerializeField]
        private RampItem[] rampItems;

        private void Awake()
        {
            if (this.valueProvider != null)
            {
                this.valueProvider.ValueUpdated += this.OnRampUpdated;
            }
        }

        private void OnDestroy()
        {
            if (this.valueProvider != null)
            {
                this.valueProvider.ValueUpdated -= this.OnRampUpdated;
            }
        }

        private void OnRampUpdated(FloatLerpWrapper.ValueUpdatedEventArgs args)
        {
            this.UpdateRamp(args.newValue);
        }

        private void UpdateRamp(float rampValue)
        {
            if (this.rampItems == null)
            {
                return;
            }

            foreach (RampItem item in this.rampItems)
            {
                bool reached = rampValue >= item.rampValue;

                // Acts as an exclusive or. Example: a value of 0.5 against a threshold of 0.3
                // reaches it, so a normal item turns on and an inverted one turns off; at 0.2 the
                // reverse happens.
                if (reached != item.invertRamp)
                {
                    this.ActivateItem(item);
                }
                else
                {
                    this.DeactivateItem(item);
                }
            }
        }

        /// <summary>
        /// Virtual so subclasses can replace how an item is shown or hidden; items without a target
        /// are skipped.
        /// </summary>
        protected virtual void ActivateItem(RampItem item)
        {
            if (item.rampTarget != null)
            {
                item.rampTarget.SetActive(true);
            }
        }

        protected virtual void DeactivateItem(RampItem item)
        {
            if (item.rampTarget != null)
            {
                item.rampTarget.SetActive(false);
            }
        }
    }
}
