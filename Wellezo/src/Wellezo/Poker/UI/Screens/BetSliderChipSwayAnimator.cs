/*
 * Holds the sway settings and state for a bet slider chip. The public fields are tuned in the
 * inspector; the private ones track ramp-up, end time, the swaying child object, height and
 * period.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class BetSliderChipSwayAnimator : Behavior
    {
        public float myMinSwayHeight;
        public float mySwayAmount;
        public float mySwayTime;
        public float mySwaySpeed;
        public float myDecelerationRate;
        /// <summary>
        /// Unlike its neighbours, myRampUp is private and not set in the inspector.
        /// </summary>
        private float myRampUp;
        public float myRampUpSpeed;
        private float myEndTime;
        private GameObject mySubTransform;
        private float mySwayingSpeed;
        private float myHeight;
        private float myTimePeriod;

        private float mySway
        {
            set
            {
            }
        }

        public void InitSway(GameObject subTransform, float height, float minSwayHeight)
        {
        }

        public void StartSway()
        {
        }

        public void DoSway(SliderEventArgs eventArgs)
        {
        }

        private void Update()
        {
        }

        private void Sway()
        {
        }
    }
}
