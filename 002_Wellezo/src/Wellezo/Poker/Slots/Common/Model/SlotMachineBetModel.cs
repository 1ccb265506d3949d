/*
 * Declares the bet model: a list of bet steps with an index into it, the current amount read
 * through betAmount, and an event whose subscribers are kept in a private delegate field and are
 * given the old and new amounts.
 */
using System.Collections.Generic;

namespace Wellezo.Poker.Slots.Common.Model
{
	public class SlotMachineBetModel
	{
		public event PropertyChangedEventHandler<long> BetAmountChanged
		{
			add
			{
			}
			remove
			{
			}
		}
		
		private List<int> bets;
		private int betIndex;
		private PropertyChangedEventHandler<long> betAmountChanged;
		private long currentBetAmount;
		
		public long betAmount
		{
			get
			{
				return currentBetAmount;
			}
			// The setter is private, so outside code cannot assign betAmount directly.
			private set
			{
			}
		}

		public SlotMachineBetModel()
		{
		}

		public void SetBetIncrements(List<int> betIncrements)
		{
		}
		
		public void IncreaseBetAmount()
		{
		}
		
		public void DecreaseBetAmount()
		{
		}
		
		public void SetSmartBet(long smartBetAmount)
		{
		}
		
		public void AdjustBetAmount()
		{
		}
		
		private void SetBetAmount(long betAmount)
		{
		}
		
		/// <summary>
		/// Handlers receive the value before the change first and the value after it second.
		/// </summary>
		public delegate void PropertyChangedEventHandler<T>(T oldValue, T newValue);
	}
}
