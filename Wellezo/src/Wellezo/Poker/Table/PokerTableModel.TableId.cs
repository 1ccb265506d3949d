using Wellezo.Casino.Smartfox;

namespace Wellezo.Poker.Table
{
	public partial class PokerTableModel
	{
		/// <summary>
		/// The game server's room of the table: the room of the active session.
		/// </summary>
		public int TableId
		{
			get { return SmartfoxConnectionManager.Instance.activeSession == null ? 0 : SmartfoxConnectionManager.Instance.activeSession.roomId; }
		}
	}
}
