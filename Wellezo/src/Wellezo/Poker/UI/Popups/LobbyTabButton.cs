namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// The ZTrack types the lobby's tabs and the popups opened from them track under.
	/// </summary>
	public static class LobbyTabButton
	{
		public const string ZTrackTypeMain = "main";
		public const string ZTrackTypeProfilePopup = "profile_popup";
	}
}
