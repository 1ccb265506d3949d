using Wellezo.Casino.Unity;

namespace Wellezo.Casino.SmartLobby
{
	/// <summary>
	/// The smart lobby's container of game mode cards (SmartLobbyCard), which the lobby screen's prefab holds.
	/// </summary>
	public class FillSmartLobbyScript : Behavior
	{
	}
}
