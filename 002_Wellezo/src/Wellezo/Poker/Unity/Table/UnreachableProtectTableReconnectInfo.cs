using Wellezo.Poker.Player;

namespace Wellezo.Poker.Unity.Table
{
	public class UnreachableProtectTableReconnectInfo
	{
		public readonly UnreachableProtectReconnectCase reconnectCase;
		public readonly long handChipsDelta;

		public UnreachableProtectTableReconnectInfo(UnreachableProtectReconnectCase reconnectCase, long handChipsDelta)
		{
			this.reconnectCase = reconnectCase;
			this.handChipsDelta = handChipsDelta;
		}
	}
}
