using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;

namespace Wellezo.Poker.Slots.Common.UI
{
	using UnityEngine;
	
	/// <summary>
	/// Holds the names of the start, spinning and stop reel sounds, and sends a reel stop notice to
	/// StopReelSound.
	/// </summary>
	public class ReelSoundHandler : Behavior
	{
		public string spinStartSound;
		public string spinSpinningSound;
		public string spinStopSound;
		
		public void PlayReelSound()
		{
		}
		
		public void StopReelSound()
		{
		}

		public void OnReelStop()
		{
			StopReelSound();
		}
	}
}
