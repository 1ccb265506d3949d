namespace Wellezo.Poker.Lobby
{
	/// <summary>
	/// The Sit-n-Go table configuration the player is shown (CasinoApp.TournamentConfig).
	/// </summary>
	public class SitNGoConfigRequestData
	{
		public long tournamentFee;
	}
}
