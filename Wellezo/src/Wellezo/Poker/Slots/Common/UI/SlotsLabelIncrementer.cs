/*
 * Counts a money label from the amount it shows toward a new amount. IncrementToAmount replaces
 * any count in progress with a new IncrementAmount coroutine, and each frame's value is formatted
 * by the localization service. A machine type change forgets the shown amount, so the next count
 * shows its target for the whole duration.
 */
using System;

using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;
using Localize = Wellezo.Casino.Localization.LocalizationService;



namespace Wellezo.Poker.Slots.Common.UI
{
	public partial class SlotsLabelIncrementer : SlotsBehavior
	{
		protected struct LabelIncrementerArgs
		{
			public long newValue;
			public float duration;
			
			public LabelIncrementerArgs(long newValue, float duration)
			{
				this.newValue = newValue;
				this.duration = duration;
			}
		}
		
		public UILabel label;
		public float incrementDuration;
		
		protected long? currentDisplayedAmount;
		
		public void Awake()
		{
			GameInfo.Type.RegisterEventHandler(delegate
			{
				currentDisplayedAmount = null;
			});
		}
		
		public void IncrementToAmount(long amount)
		{
			StopAllCoroutines();
			
			StartCoroutine(IncrementAmount(new LabelIncrementerArgs(amount, incrementDuration)));
		}
		
		public void IncrementByAmount(long amount)
		{
			// Adds to what is on screen now, which mid-count lies between the old and new targets;
			// nothing shown counts as 0.
			long currentDisplayedAmount = this.currentDisplayedAmount == null ? 0 : (long)this.currentDisplayedAmount;
			
			IncrementToAmount(currentDisplayedAmount + amount);
		}
		
		public void SetLabelText(string text)
		{
			label.text = text;
		}
		
		public void SetLocalizedLabelText(string text)
		{
			SetLabelText(text);
		}
		
		/// <summary>
		/// Counts the label up (or down) from the amount shown to the new amount over the duration.
		/// </summary>
		protected System.Collections.IEnumerator IncrementAmount(LabelIncrementerArgs args)
		{
			long from = currentDisplayedAmount == null ? args.newValue : (long)currentDisplayedAmount;
			for (float elapsed = 0.0f; elapsed < args.duration; elapsed += Time.deltaTime)
			{
				// Linear: counting from 100 to 300 over 2 s shows 150 after 0.5 s. A duration of 0
				// or less skips the loop and sets the target directly.
				currentDisplayedAmount = from + (long)((args.newValue - from) * (elapsed / args.duration));
				UpdateLabel((long)currentDisplayedAmount);
				yield return null;
			}
			currentDisplayedAmount = args.newValue;
			UpdateLabel(args.newValue);
		}

		protected void UpdateLabel(long amount)
		{
			SetLocalizedLabelText(Localize.MakeLocalizedMoneyString(amount, true));
		}
	}
}
