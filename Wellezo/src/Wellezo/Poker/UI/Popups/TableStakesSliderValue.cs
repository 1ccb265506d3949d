using System;

namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// In order to enable cross-popup communication with custom object storage, we will simply have PopupManager store
	/// object references
	/// </summary>
	public class TableStakesSliderValue
	{
		private const long LowestMinimumBuyIn = 20L;
		private const long LowestMaximumBuyIn = 400L;
		private const long MaximumBuyInMultiplier = 20L;

		public System.Nullable<long> fee;
		public long smallBlind;
		public long bigBlind;
		public long minimumBuyIn;
	}
}
