using UnityEngine;

namespace Wellezo.Poker.UI
{
    public class FineTunableSlider : UISlider
    {
        public float sliderSpeed;
        protected float speed;
		
        public const int MinimumNumberOfSteps = 2;
		protected const float DefaultInterval = 0.15f;

		public int NumberOfSteps 
		{
			set {
			}
		}

        public void StartIncreaseValue()
        {
		}

        public void StartDecreaseValue()
        {
		}

        public void StopChangeValue()
        {
		}
    }
}
