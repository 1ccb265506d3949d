/*
 * Popup settings for leaving a spin mode, with separate win and loss texts; valid once a prefab
 * name is set.
 */
using System;

namespace Wellezo.Poker.Slots.Common.UI
{
	[Serializable]
	public partial class SlotsExitSpinModePopupInfo : SlotsSpinModePopupInfo
	{
		public string lostTitle;
		public string winTitle;
		public string lostBody;
		public string winBody;

		public override bool isValid()
		{
			return !string.IsNullOrEmpty(prefabName);
		}
	}
}
