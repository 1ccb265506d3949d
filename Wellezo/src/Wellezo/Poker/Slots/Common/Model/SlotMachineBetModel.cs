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
				betAmountChanged += value;
			}
			remove
			{
				betAmountChanged -= value;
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
				currentBetAmount = value;
			}
		}

		public SlotMachineBetModel()
		{
			bets = new List<int>();
		}

		/// <summary>
		/// The machine's bet steps, in order; the bet starts at the first.
		/// </summary>
		public void SetBetIncrements(List<int> betIncrements)
		{
			bets = betIncrements;
			betIndex = 0;
			AdjustBetAmount();
		}
		
		public void IncreaseBetAmount()
		{
			if (betIndex < bets.Count - 1)
			{
				betIndex++;
				AdjustBetAmount();
			}
		}
		
		public void DecreaseBetAmount()
		{
			if (betIndex > 0)
			{
				betIndex--;
				AdjustBetAmount();
			}
		}
		
		/// <summary>
		/// Bets the amount the server suggests; the steps go on from the highest one not above it.
		/// </summary>
		public void SetSmartBet(long smartBetAmount)
		{
			betIndex = 0;
			for (int i = 0; i < bets.Count; i++)
			{
				if (bets[i] <= smartBetAmount)
				{
					betIndex = i;
				}
			}
			SetBetAmount(smartBetAmount);
		}
		
		/// <summary>
		/// Bets the current step again, leaving a smart bet.
		/// </summary>
		public void AdjustBetAmount()
		{
			if (bets.Count > 0)
			{
				SetBetAmount(bets[betIndex]);
			}
		}
		
		private void SetBetAmount(long betAmount)
		{
			long oldValue = currentBetAmount;
			this.betAmount = betAmount;
			if (betAmountChanged != null)
			{
				betAmountChanged(oldValue, betAmount);
			}
		}
		
		/// <summary>
		/// Handlers receive the value before the change first and the value after it second.
		/// </summary>
		public delegate void PropertyChangedEventHandler<T>(T oldValue, T newValue);
	}
}
