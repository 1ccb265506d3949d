/*
 * Handles the end-of-hand server packets: listed winners, a win by default, and the table clear.
 * Each win is first raised as an event for subscribers and then announced in dealer chat. The
 * clear packet raises HandCleared and then moves the machine to HandSetupState for the next hand.
 */
namespace Wellezo.Poker.Table.State
{
	using Winners = Wellezo.Casino.Platform.SmartFox.Packets.Response.Winners;
	using Card = Wellezo.Casino.Platform.Card;
	using PlayerData = Wellezo.Poker.Player.PlayerData;
	using ISmartFoxPacket = Wellezo.Casino.Platform.SmartFox.ISmartFoxPacket;
	using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;

	public class WinState : TableState
	{
		public const string Name = "WinState";

		private const string DealerChatWinPotKey = "dealerchatV2.potwon";
		private const string DealerChatDefaultWinPotKey = "dealerchatV2.potwonbyfold";

		/// <summary>
		/// Each packet type is keyed by its own command name, so a duplicate registration here
		/// would throw in AddSupportedCommand.
		/// </summary>
		public WinState(TableStateMachine machine) : base(machine)
		{
			this.AddSupportedCommand(Winners.Command, this.OnWinners);
			this.AddSupportedCommand(Response.DefaultWinner.Command, this.OnDefaultWinner);
			this.AddSupportedCommand(Response.Clear.Command, this.OnClear);
		}

		/// <summary>
		/// HandWon is raised once for the whole list, then one dealer line per winner is shown with
		/// that winner's amount.
		/// </summary>
		private bool OnWinners(string command, ISmartFoxPacket packet)
		{
			this.NotifyWin(((Winners)packet).winners);
			foreach (Winners.Winner winner in ((Winners)packet).winners)
			{
				this.ShowDealerMessage(DealerChatWinPotKey, this.PlayerAt(winner.seatNumber), winner.amount);
			}
			return true;
		}

		private bool OnDefaultWinner(string command, ISmartFoxPacket packet)
		{
			Response.DefaultWinner winner = (Response.DefaultWinner)packet;
			this.NotifyDefaultWin(this.PlayerAt(winner.seat), winner.winnerTableStack, winner.potsWon);
			// Passes 0 as the amount; the new stack and the pots won reach subscribers through
			// NotifyDefaultWin instead.
			this.ShowDealerMessage(DealerChatDefaultWinPotKey, this.PlayerAt(winner.seat), 0);
			return true;
		}

		/// <summary>
		/// The table is cleared for the next hand.
		/// </summary>
		private bool OnClear(string command, ISmartFoxPacket packet)
		{
			// Clear listeners run before the transition, while this state is still current.
			this.NotifyClear();
			this.MoveTo(new HandSetupState(this.tableMachine));
			return true;
		}

		#region analytics
		private void TrackUserWonLost(bool userWon)
		{
		}
		#endregion
	}
}
