/*
 * Dismisses itself each frame once displayDuration has been set and Time.time has reached the end
 * time; Start clears the timer, so a duration set before Start is lost.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class TimedPopup : Popup
	{
		private bool beenDisplayed;
		private float endTime;
		private float duration;

		public float displayDuration
		{
			set
			{
				this.duration = value;
				this.endTime = Time.time + value;
				beenDisplayed = true;
			}
		}

		public override void Start()
		{
			this.momentaryPopup = false;
			endTime = 0.0f;
			beenDisplayed = false;
			base.Start();
		}

		private void Update()
		{
			if (beenDisplayed == true && endTime <= Time.time)
			{
				this.Dismiss();
			}
		}
	}
}
