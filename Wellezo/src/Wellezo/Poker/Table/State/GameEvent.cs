namespace Wellezo.Poker.Table.State
{
	/// <summary>
	/// The game event keys a table state executes (their names are sent as the event key).
	/// </summary>
	public enum GameEvent
	{
		GAME_CHAT
	}
}
