using UnityEngine;

namespace Wellezo.Poker.UI
{
    public class FineTunableSlider : UISlider
    {
        public float sliderSpeed;
        protected float speed;
		
        public const int MinimumNumberOfSteps = 2;
		protected const float DefaultInterval = 0.15f;

		private long minimum;
		private long maximum;

		public int NumberOfSteps 
		{
			set {
				numberOfSteps = Mathf.Max(value, MinimumNumberOfSteps);
			}
		}

		/// <summary>
		/// The amount the slider shows, between the minimum and the maximum it was set up with.
		/// </summary>
		public long amount
		{
			get { return minimum + (long)Mathf.Round(value * (maximum - minimum)); }
		}

		/// <summary>
		/// Sets the slider up for amounts from minimum to maximum, showing the given amount.
		/// </summary>
		public void Initialize(long amount, long minimum, long maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
			value = maximum > minimum ? (float)(amount - minimum) / (maximum - minimum) : 0f;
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
