/*
 * A Behavior for a lever graphic. It holds serialized references to its panel, knob and handle
 * transforms, the starting and ending heights of the knob and the lever, and a write-only
 * percentPulled.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Popups
{
	public class LuckyBonusLever : Behavior
	{
		[SerializeField]
		private UIPanel containingPanel;

		[SerializeField]
		private Transform leverKnob;

		[SerializeField]
		private Transform leverHandle;

		[SerializeField]
		private float startingKnobHeight;

		[SerializeField]
		private float endingKnobHeight;

		[SerializeField]
		private float startingLeverHeight;

		[SerializeField]
		private float endingLeverHeight;

		private float internalPercentPulled;

		private const float MidPoint = 0.5f;


		public float percentPulled
        {
            set
            {
			}
        }


		public void SetKnobHeight(float height)
		{
		}

		private void UpdateHandle()
		{
		}
	}
}
