namespace Wellezo.Poker.Table
{
	/// <summary>
	/// The kind of a table's room, as the table data's RoomType holds it; the same values as TableConfiguration.GameType.
	/// </summary>
	public enum TableType
	{
		Lobby = 0,
		Challenge = 1,
		Tournament = 2,
		Jump = 3
	}
}
