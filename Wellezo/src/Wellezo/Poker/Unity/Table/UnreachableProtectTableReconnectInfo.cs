using Wellezo.Poker.Player;

namespace Wellezo.Poker.Unity.Table
{
	public class UnreachableProtectTableReconnectInfo
	{
		public readonly UnreachableProtectReconnectCase reconnectCase;
		public readonly long handChipsDelta;

		/// <summary>
		/// Whether the user reached the table itself (its join came back), rather than being kept there by unreachable protect.
		/// </summary>
		public readonly bool reachable;

		/// <summary>
		/// The join of the table room that the user reached.
		/// </summary>
		public readonly Wellezo.Casino.Platform.SmartFox.Packets.Response.JoinOk joinOk;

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

		public UnreachableProtectTableReconnectInfo(Wellezo.Casino.Platform.SmartFox.Packets.Response.JoinOk joinOk)
		{
			this.reachable = true;
			this.joinOk = joinOk;
		}
	}
}
