/*
 * Inspector settings for one machine: spin duration in seconds, spin button sounds, auto-spin
 * delay and the spin modes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;



namespace Wellezo.Poker.Slots.Common.UI
{
	[Serializable]
	public class SlotsMachineConfig
	{
		public float spinDuration;
		public float delayBetweenAutoSpins;
		public AudioSource spinButtonClickSound;
		public AudioSource spinButtonHoldSound;
		public List<SlotsSpinModeConfig> spinModes;
	}
}
