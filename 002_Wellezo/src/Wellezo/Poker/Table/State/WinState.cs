namespace Wellezo.Poker.Table.State
{
	using SmartFoxClient = Wellezo.Casino.Platform.SmartFox.SmartFoxClient;
	using Winners = Wellezo.Casino.Platform.SmartFox.Packets.Response.Winners;
	using IRequest = Wellezo.Casino.SmartFox.IRequest;
	using Card = Wellezo.Casino.Platform.Card;
	using PlayerData = Wellezo.Poker.Player.PlayerData;
	using TournamentManager = Wellezo.Poker.Tournament.TournamentManager;
	using PokerManager = Wellezo.Poker.Manager.PokerManager;

	public class WinState : TableState
	{
		public const string Name = "WinState";

		private const string DealerChatWinPotKey = "dealerchatV2.potwon";
		private const string DealerChatDefaultWinPotKey = "dealerchatV2.potwonbyfold";

		public WinState(TableStateMachine machine) : base(machine)
		{
		}

		#region analytics
		private void TrackUserWonLost(bool userWon)
		{
		}
		#endregion
	}
}
