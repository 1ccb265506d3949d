/*
 * Countdown display settings for a UILabel: a refresh interval, localization formats for day
 * counts and for hours, minutes and seconds, and time constants for splitting a count of seconds.
 */
using UnityEngine;
using Wellezo.Casino.Unity.Localization;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI
{
	[RequireComponent(typeof(UILabel))]
	public class CountdownLabel : Behavior
	{
		private const long HoursInDay = 24L;

		private const long SecondsInHour = 3600L;

		private const long SecondsInMinute = 60L;

		public UILabel targetLabel;

		public float secondsBetweenUpdates;

		public string daysLocalizationFormat;

		public string hoursMinutesSecondsLocalizationFormat;

		private long internalCountdownTimeInSeconds;

		private long secondsRemainingAtCountdownStart;

		/// <summary>
		/// Write-only: the countdown length can be set but not read back.
		/// </summary>
		public long countdownTimeInSeconds
		{
			set
			{
				internalCountdownTimeInSeconds = value;
			}
		}

		// Use this for initialization
		private void Awake()
		{
		}

		private void OnEnable()
		{
		}

		private void SetTimeRemainingLabelText()
		{
		}
	}
}
