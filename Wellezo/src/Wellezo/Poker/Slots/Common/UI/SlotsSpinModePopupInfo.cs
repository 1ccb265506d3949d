/*
 * Base popup settings; each subclass decides when its settings are valid.
 */
using System;



namespace Wellezo.Poker.Slots.Common.UI
{
	[Serializable]
	public abstract class SlotsSpinModePopupInfo
	{
		public string prefabName;
		public bool localize;

		public abstract bool isValid();
	}
}
