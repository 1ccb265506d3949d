namespace Wellezo.Poker
{
	/// <summary>
	/// What the Flash lobby tells of itself: its build, which the build labels show beside the SWF table's.
	/// </summary>
	public class LobbyInfoManager
	{
		public string BuildVersion { get; set; }
	}
}
