namespace Wellezo.Casino.Tracking.ZTrack
{
	/// <summary>
	/// The game's identity in tracking: its bundle identifier, and the last part of it as the abbreviation.
	/// </summary>
	public static class GameIdUtil
	{
		public static string GetGameId()
		{
			return UnityEngine.Application.bundleIdentifier;
		}

		public static string GetGameAbbreviation()
		{
			string id = GetGameId();
			return id.Substring(id.LastIndexOf('.') + 1);
		}
	}
}
