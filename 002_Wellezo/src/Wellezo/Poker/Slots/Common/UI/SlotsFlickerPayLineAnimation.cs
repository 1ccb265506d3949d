namespace Wellezo.Poker.Slots.Common.UI
{
	using React;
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
		
		protected override void Start()
		{
			base.Start();
		}
		
		protected override void PlayOnce()
		{
			if (this.isPlaying) StopCoroutine("Animate");
			StartCoroutine(this.Animate());
		}
		
		protected override void PlayLoop()
		{
			if (this.isPlaying)	StopCoroutine("Animate");
			StartCoroutine(this.Animate());
		}
		
		protected override void Stop()
		{
			this.DrawerAlpha(0.0f);	
		}
	}
}
