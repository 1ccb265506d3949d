/*
 * Count-down settings for a label: a start and end value, a total time and a tick interval, plus
 * how the number is formatted (seconds, or chips in long or short form). Listeners can hook a tick
 * event and a stop event, each given the current value, the time left, the total time and the
 * interval.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Unity adds a UILabel to the object when this component is added and none is there.
	/// </summary>
	[RequireComponent(typeof(UILabel))]
	public class AnimateLabelScript : Behavior
	{
		public delegate void TimerTickedHandler(float value, float remainingTimeInSeconds, float totalCountDownTimeInSeconds, float countDownIntervalInSeconds);

		public delegate void TimerStoppedHander(float value, float remainingTimeInSeconds, float totalCountDownTimeInSeconds, float countDownIntervalInSeconds);

		public enum NumberFormatType
		{
			TimeInSeconds,
			ChipsLong,
			ChipsShort
		}

		public bool autoStart;

		public AnimateLabelScript.NumberFormatType type;

		public float countDownInterval;

		public float totalCountDownTime;

		public float StartValue;

		public float EndValue;

		private float remainingTime;

		private float intervalDelta;

		private float value;

		private UILabel label;

		public event AnimateLabelScript.TimerTickedHandler TimerTicked;

		public event AnimateLabelScript.TimerStoppedHander TimerStopped;

		// Use this for initialization
		private void Start()
		{
		}

		private void OnDestroy()
		{
		}

		public void StartCountDown()
		{
		}

		public void StopCountDown()
		{
		}

		private void UpdateText()
		{
		}
	}
}
