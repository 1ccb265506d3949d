using Wellezo.Poker.Player;

namespace Wellezo.Poker.Unity.Table
{
	public class UnreachableProtectTableReconnectInfo
	{
		public readonly UnreachableProtectReconnectCase reconnectCase;
		public readonly long handChipsDelta;

		public UnreachableProtectReconnectCase Case
		{
			get { return reconnectCase; }
		}

		/// <summary>
		/// The chips the hand played under unreachable protect won (or lost, below zero).
		/// </summary>
		public long ActualChipsDelta
		{
			get { return handChipsDelta; }
		}

		public UnreachableProtectTableReconnectInfo(UnreachableProtectReconnectCase reconnectCase, long handChipsDelta)
		{
			this.reconnectCase = reconnectCase;
			this.handChipsDelta = handChipsDelta;
		}
	}
}
