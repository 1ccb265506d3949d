/*
 * Immutable holder of one reconnect case, readable through the field or the Case property.
 */
namespace Wellezo.Poker.Unity.Table
{
	public class TableReconnectInfo
	{
		public readonly ReconnectCase reconnectCase;

		public ReconnectCase Case
		{
			get { return reconnectCase; }
		}

		public TableReconnectInfo(ReconnectCase reconnectCase)
		{
			this.reconnectCase = reconnectCase;
		}
	}
}
