/*
 * Per spin mode: its name, the sounds for entering, spinning and leaving, and the popups shown on
 * entry and exit.
 */
using System;

using UnityEngine;



namespace Wellezo.Poker.Slots.Common.UI
{
	[Serializable]
	public class SlotsSpinModeConfig
	{
		public string name;
		public AudioSource enterSound;
		public AudioSource spinSound;
		public AudioSource exitSound;
		public SlotsEnterSpinModePopupInfo enterPopupInfo;
		public SlotsExitSpinModePopupInfo exitPopupInfo;
	}
}
