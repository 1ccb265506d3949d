namespace Wellezo.Poker.Unity.Table
{
	public class TableReconnectInfo
	{
		public readonly ReconnectCase reconnectCase;

		public TableReconnectInfo(ReconnectCase reconnectCase)
		{
			this.reconnectCase = reconnectCase;
		}
	}
}
