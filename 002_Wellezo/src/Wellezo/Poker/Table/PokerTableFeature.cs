using System.Runtime.CompilerServices;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Table
{
	[CasinoFeature("PokerTableFeature")]
	public class PokerTableFeature : InstantFeature
	{
		public const string Name = "PokerTableFeature";

		public const string CallOrCheckEvent = "callOrCheck";
		public const string RaiseEvent = "raise";
		public const string FoldEvent = "fold";

		public delegate void TableDisposedHandler();
		public event TableDisposedHandler OnTableDisposed;

		private bool createdByReconnect = false;

		public bool isCreatedByReconnect {
			set {
			}
		}
		
		public TableStateMachine tableStateMachine { get; private set; }

		public long lastBuyInAmount { get; private set; }

		public void SetUpTable(CheckableDictionary tableData)
		{
		}

		public void TearDownTable()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		public void CallOrCheck()
		{
		}

		public void JumpFold()
		{
		}

		public void Fold()
		{
		}

		public void Raise(long amount)
		{
		}

		public void StandUp()
		{
		}

		private void BroadcastBetAction(string betActionTaken)
		{
		}

		public void LeaveTable()
		{
		}

		public void TipTheDealer()
		{
		}
		
		private void SendSitMessage(int seatNumber, long amount)
		{
		}

		private void SendSitMessage(int seatNumber, long amount, string ztrackFamily)
		{
		}
	}
}
