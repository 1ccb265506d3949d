namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// The lobby's back menu; its home item goes to the lobby.
	/// </summary>
	public class LobbyBackMenu : BackMenu
	{
		public const string HomeDestination = PokerRouter.LobbyDestination;
	}
}
