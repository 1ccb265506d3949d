namespace Wellezo.Poker.Player
{
	/// <summary>
	/// The social network a player signed in with; PlayerData starts with none.
	/// </summary>
	public enum SocialNetworkType
	{
		None = 0
	}
}
