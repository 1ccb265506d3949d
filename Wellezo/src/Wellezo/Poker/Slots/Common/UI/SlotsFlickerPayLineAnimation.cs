/*
 * Flickers a pay line by changing the drawer's alpha from a coroutine. PlayOnce and PlayLoop both
 * restart the same routine, and Stop sets the alpha to zero. The isPlaying flag is shared with the
 * base class.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	using UnityEngine;

	using Wellezo.Casino.Unity;
	
	public partial class SlotsFlickerPayLineAnimation : SlotsPayLineAnimation
	{
		public int flickerTimes					= 3;
		public float onDuration					= 0.25f;
		public float offDuration				= 0.15f;
		public float endHoldDuration			= 0.25f;
		public float alpha						= 1.0f;
		public bool loop						= true;
		
		private Coroutine animateRoutine;
		
		protected override void Start()
		{
			base.Start();
		}
		
		protected override void PlayOnce()
		{
			// Stopping the earlier run first keeps two routines from changing the alpha at the
			// same time.
			if (this.isPlaying && this.animateRoutine != null) StopCoroutine(this.animateRoutine);
			this.animateRoutine = StartCoroutine(this.Animate());
		}
		
		protected override void PlayLoop()
		{
			if (this.isPlaying && this.animateRoutine != null) StopCoroutine(this.animateRoutine);
			this.animateRoutine = StartCoroutine(this.Animate());
		}
		
		protected override void Stop()
		{
			this.DrawerAlpha(0.0f);	
		}

		/// <summary>
		/// Flickers the line on and off the set number of times, holds it on at the end, and goes
		/// round again while it loops.
		/// </summary>
		private System.Collections.IEnumerator Animate()
		{
			this.isPlaying = true;
			do
			{
				// With the defaults, one cycle lasts 3 × (0.25 + 0.15) + 0.25 = 1.45 seconds.
				for (int i = 0; i < this.flickerTimes; i++)
				{
					this.DrawerAlpha(this.alpha);
					yield return new WaitForSeconds(this.onDuration);
					this.DrawerAlpha(0.0f);
					yield return new WaitForSeconds(this.offDuration);
				}
				this.DrawerAlpha(this.alpha);
				yield return new WaitForSeconds(this.endHoldDuration);
			}
			while (this.loop);
			// This line is reached only once loop is false, so a looping run leaves isPlaying
			// true.
			this.isPlaying = false;
		}
	}
}
