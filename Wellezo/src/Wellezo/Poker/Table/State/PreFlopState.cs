/*
 * First betting round of a hand, created fresh by HandSetupState. It adds blind posting and the
 * flop on top of the shared betting commands, and the flop moves the hand to FlopState.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Unity.Playmaker;
using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Table.State
{
	public class PreFlopState : BettingRoundState
	{
		public new const string Name = "PreFlopState";

		private const string DealerChatPostBigBlindKey = "dealerchatV2.postedbigblind";

		private const string DealerChatPostSmallBlindKey = "dealerchatV2.postedsmallblind";

		private new const string DealerChatPostBlindKey = "dealerchatV2.postedblinds";

		/// <summary>
		/// Starts false in each new PreFlopState, so the small-then-big order restarts every hand.
		/// </summary>
		private bool smallBlindPosted;

		public PreFlopState(TableStateMachine machine) : base(machine)
		{
			this.AddSupportedCommand(Response.PostBlind.Command, this.OnPostBlind);
			this.AddSupportedCommand(Response.Flop.Command, this.OnFlop);
		}

		/// <summary>
		/// The first blind of the hand is the small one, the next the big one.
		/// </summary>
		private bool OnPostBlind(string command, ISmartFoxPacket packet)
		{
			Response.PostBlind blind = (Response.PostBlind)packet;
			this.NotifyBlindPosted(this.PlayerAt(blind.seatNumber), blind.amount, blind.playerChipStack);
			this.ShowDealerMessage(this.smallBlindPosted ? DealerChatPostBigBlindKey : DealerChatPostSmallBlindKey, this.PlayerAt(blind.seatNumber), blind.amount);
			// Set after the message, so only the first blind gets the small-blind key. Example:
			// blinds of 50 then 100 show small blind 50 and big blind 100, and any further blind
			// also shows as big.
			this.smallBlindPosted = true;
			return true;
		}

		private bool OnFlop(string command, ISmartFoxPacket packet)
		{
			this.NotifyFlop(((Response.Flop)packet).cards);
			this.MoveTo(new FlopState(this.tableMachine));
			return true;
		}
	}
}
