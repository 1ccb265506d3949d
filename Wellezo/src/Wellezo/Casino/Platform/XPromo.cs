namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// The places in the game that ask the player to bring friends, as their social requests name them.
	/// </summary>
	public static class XPromo
	{
		public static class InGame
		{
			public const string PopupName = "TableInvitePopup";
		}
	}
}
