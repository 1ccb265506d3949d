namespace Wellezo.Casino.Pyramid
{
	/// <summary>
	/// The pyramid promotion's items as results of the player's flows. No pyramid is set up for this client (nothing
	/// hands it items), so a flow's item result has no ZTrack id.
	/// </summary>
	public static class PyramidManager
	{
		public static string LobbyFtueItemResult()
		{
			return null;
		}
	}
}
