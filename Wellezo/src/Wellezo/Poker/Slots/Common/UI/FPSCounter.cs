/*
 * Unity component with an inspector-set update interval and a UILabel, plus private counters for
 * frames drawn, accumulated frame rate and time left in an interval.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Slots.Common.UI
{
    public class FPSCounter : MonoBehaviour
    {
        public float updateInterval;
        public UILabel label;

        private float accumulatedFPS;
        private int framesDrawn;
        private float timeLeft;

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
