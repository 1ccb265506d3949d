/*
 * Drives a loading bar made of a percentage label and a sprite. Progress runs on a 0 to 1 scale,
 * and the sprite steps through spriteNames as progress crosses equal thresholds.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.UI
{
	public class LoadingProgress : Behavior
	{
		public const float MaxProgress = 1f;

		public UILabel progressLabel;

		public UISprite progressSprite;

		public string[] spriteNames;

		private uint currentSprite;

		private float progressStep;

		private float nextProgressImageChange;

		public float currentProgress
		{
			get;
			private set;
		}

		private void Start()
		{
			UpdateProgressBarImage();
			// The call above ran while progressStep was still 0, so the threshold is worked out
			// again here; with 4 sprites the step is 0.25 and the first change comes at 0.25.
			progressStep = 1f / (float)spriteNames.Length;
			CalculateNextProgressImageChange();
		}

		public void UpdateProgressByPercent(float amount)
		{
			currentProgress += amount;
			// Each call moves the sprite on by at most one, even when the amount jumps past
			// several thresholds.
			if (nextProgressImageChange <= currentProgress)
			{
				UpdateProgressBarImage();
			}
			progressLabel.text = string.Format("{0:0}%", currentProgress * 100f);
		}

		public void SetProgressToPercent(float percent)
		{
			if (0f <= percent && percent <= 1f)
			{
				currentProgress = percent;
				progressLabel.text = string.Format("{0:0}%", percent * 100f);
			}
		}

		public void SetProgressText(string text)
		{
			progressLabel.text = text;
		}

		private void UpdateProgressBarImage()
		{
			if ((int)currentSprite < spriteNames.Length)
			{
				progressSprite.spriteName = spriteNames[currentSprite];
				currentSprite += 1u;
				CalculateNextProgressImageChange();
			}
		}

		private void CalculateNextProgressImageChange()
		{
			nextProgressImageChange = (float)currentSprite * progressStep;
		}
	}
}
