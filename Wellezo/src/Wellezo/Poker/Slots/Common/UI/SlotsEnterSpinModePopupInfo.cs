/*
 * Popup settings shown on entering a spin mode; valid whenever a prefab name is set, whatever the
 * texts.
 */
using System;

namespace Wellezo.Poker.Slots.Common.UI
{
	[Serializable]
	public partial class SlotsEnterSpinModePopupInfo : SlotsSpinModePopupInfo
	{
		public float displayTime;
		public string title;
		public string body;

		public override bool isValid()
		{
			return !string.IsNullOrEmpty(prefabName);
		}
	}
}
