namespace Wellezo.Poker.Lobby
{
	/// <summary>
	/// The Sit-n-Go table the player asks for: its fee, blinds and seats (PokerSession.JoinSitNGoTournament).
	/// </summary>
	public class SitNGoRequest
	{
		public int Fee;
		public int SmallBlind;
		public int BigBlind;
		public int PlayerCount;
	}
}
