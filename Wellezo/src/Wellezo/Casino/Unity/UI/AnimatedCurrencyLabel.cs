/*
 * Shows a currency amount on targetLabel with digit grouping, or a localized text in place of zero
 * when one is configured. SetValue jumps straight to the new amount and keeps the old one in
 * previousValue; animationModes describe stepped display changes, absolute or as a percentage of
 * the total change, each with a delay between label updates.
 */
using System;
using UnityEngine;
using Wellezo.Casino.Unity.Localization;

namespace Wellezo.Casino.Unity.UI
{
	[RequireComponent(typeof(UILabel))]
	public class AnimatedCurrencyLabel : Behavior
	{
		[Serializable]
		public class AnimationMode
		{
			public enum StepMode
			{
				Absolute,
				Percentage
			}

			public int minimumDifference;

			[Tooltip("If we add an absolute amount to the display value each update or a percentage of the total change")]
			public AnimatedCurrencyLabel.AnimationMode.StepMode valueStepMode;

			[Tooltip("If Absolute, how much to add per update. If relative, percentage (1-100) to add each update")]
			public int valueChangePerUpdate;

			[Tooltip("How many seconds to wait between label updates")]
			public float secondsBetweenUpdates;
		}

		public AnimatedCurrencyLabel.AnimationMode[] animationModes;

		public UILabel targetLabel;

		[Tooltip("If not empty, this will be localized and used in place of 0")]
		public string alternateValueForZero;

		public long currentValue { get; private set; }

		public bool isInterpolating { get; private set; }

		private long previousValue;

		/// <summary>
		/// Null until the first SetValue, so the label is left untouched before then.
		/// </summary>
		private long? displayValue;

		/// <summary>
		/// Stays null without an alternateValueForZero, and zero then prints as "0".
		/// </summary>
		private string zeroValue;

		public bool isUpdatingDisplay { get; set; }

		private void Awake()
		{
			if (!string.IsNullOrEmpty(alternateValueForZero))
			{
				zeroValue = Wellezo.Casino.Localization.LocalizationService.Get(alternateValueForZero);
			}
		}

		private void OnDisable()
		{
		}

		private void OnDestroy()
		{
		}

		/// <summary>
		/// Shows the new amount on the target label.
		/// </summary>
		public void SetValue(long newValue)
		{
			previousValue = currentValue;
			currentValue = newValue;
			displayValue = newValue;
			UpdateTextToDisplayValue();
		}

		private void DoAbsoluteInterpolation(AnimatedCurrencyLabel.AnimationMode mode)
		{
		}

		private void DoPercentageInterpolation(AnimatedCurrencyLabel.AnimationMode mode, long baseline)
		{
		}

		private void UpdateTextToDisplayValue()
		{
			if (targetLabel != null && displayValue.HasValue)
			{
				// "N0" groups digits by the current culture with no decimals, e.g. 1234567 as
				// "1,234,567" under en-US.
				targetLabel.text = displayValue.Value == 0 && zeroValue != null ? zeroValue : displayValue.Value.ToString("N0");
			}
		}
	}
}
