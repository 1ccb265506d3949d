/*
 * Shared base for every betting round of a hand. It turns each server response packet into a table
 * notification, and turns each player action into a dealer chat line as well. The constructor
 * pairs each response command with its handler, and subclasses register their own commands on top
 * of these. Each handler casts the packet to its command's response type and returns true.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.Unity.Playmaker;
using Wellezo.Poker.Player;
using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Table.State
{
	/// <summary>
	/// A round of betting: turns, the user's options, what each player does, the pot at its end. The winners end
	/// the hand from any round.
	/// </summary>
	public abstract class BettingRoundState : TableState
	{
		/// <summary>
		/// Dealer chat keys; each action handler picks one and passes the acting player and the
		/// amount.
		/// </summary>
		private const string DealerChatFoldKey = "dealerchatV2.playerfolded";

		private const string DealerChatCheckKey = "dealerchatV2.playerchecked";

		private const string DealerChatCallKey = "dealerchatV2.playercalled";

		private const string DealerChatRaiseKey = "dealerchatV2.playerraised";

		private const string DealerChatAllInKey = "dealerchatV2.playerallin";

		protected BettingRoundState(TableStateMachine machine) : base(machine)
		{
			this.AddSupportedCommand(Response.MarkTurn.Command, this.OnMarkTurn);
			this.AddSupportedCommand(Response.CallOption.Command, this.OnCallOption);
			this.AddSupportedCommand(Response.RaiseOption.Command, this.OnRaiseOption);
			this.AddSupportedCommand(Response.Fold.Command, this.OnFold);
			this.AddSupportedCommand(Response.Call.Command, this.OnCall);
			this.AddSupportedCommand(Response.Raise.Command, this.OnRaise);
			this.AddSupportedCommand(Response.MakePot.Command, this.OnMakePot);
			this.AddSupportedCommand(Response.Winners.Command, this.OnHandOver);
			this.AddSupportedCommand(Response.DefaultWinner.Command, this.OnHandOver);
		}

		private bool OnMarkTurn(string command, ISmartFoxPacket packet)
		{
			Response.MarkTurn turn = (Response.MarkTurn)packet;
			this.NotifyActionSeatUpdated(this.PlayerAt(turn.seatNumber), turn.turnTimeOut, turn.timeElapsedForDecision);
			return true;
		}

		private bool OnCallOption(string command, ISmartFoxPacket packet)
		{
			this.NotifyCallOption(((Response.CallOption)packet).chipsToCall);
			return true;
		}

		private bool OnRaiseOption(string command, ISmartFoxPacket packet)
		{
			Response.RaiseOption option = (Response.RaiseOption)packet;
			this.NotifyRaiseOption(option.callAmount, option.minimumRaise, option.maximumRaise);
			return true;
		}

		private bool OnFold(string command, ISmartFoxPacket packet)
		{
			PlayerData player = this.PlayerAt(((Response.Fold)packet).seatNumber);
			this.NotifyFold(player);
			this.ShowDealerMessage(DealerChatFoldKey, player, 0);
			return true;
		}

		/// <summary>
		/// A call of nothing is a check.
		/// </summary>
		private bool OnCall(string command, ISmartFoxPacket packet)
		{
			Response.Call call = (Response.Call)packet;
			PlayerData player = this.PlayerAt(call.seatNumber);
			if(call.betAmount == 0)
			{
				this.NotifyCheck(player);
				this.ShowDealerMessage(DealerChatCheckKey, player, 0);
			}
			else
			{
				this.NotifyCall(player, call.betAmount);
				this.NotifyPlayerChipsUpdated(player, call.callingPlayerChipTotal);
				// Example: a call of 200 that leaves the player 0 chips updates the chip count to
				// 0 and shows the all-in line with 200. A call that leaves 500 chips shows the
				// call line instead.
				this.ShowDealerMessage(call.callingPlayerChipTotal == 0 ? DealerChatAllInKey : DealerChatCallKey, player, call.betAmount);
			}
			return true;
		}

		private bool OnRaise(string command, ISmartFoxPacket packet)
		{
			Response.Raise raise = (Response.Raise)packet;
			PlayerData player = this.PlayerAt(raise.seatNumber);
			// A raise that leaves no chips is reported as an all-in rather than a raise. Both
			// carry the remaining total, so no separate chip update is sent.
			if(raise.raisingPlayerChipTotal == 0)
			{
				this.NotifyAllIn(player, raise.betAmount, raise.raisingPlayerChipTotal);
				this.ShowDealerMessage(DealerChatAllInKey, player, raise.betAmount);
			}
			else
			{
				this.NotifyRaise(player, raise.betAmount, raise.raisingPlayerChipTotal);
				this.ShowDealerMessage(DealerChatRaiseKey, player, raise.betAmount);
			}
			return true;
		}

		private bool OnMakePot(string command, ISmartFoxPacket packet)
		{
			Response.MakePot makePot = (Response.MakePot)packet;
			// Only the first numberOfPots entries of the packet are read. Example: numberOfPots 2
			// with pots 300 and 120 gives [300, 120] and a total of 420, summed as a long.
			long[] pots = new long[makePot.numberOfPots];
			long total = 0;
			for(int i = 0; i < pots.Length; i++)
			{
				pots[i] = makePot.pots[i];
				total += pots[i];
			}
			this.NotifyMakePot(pots, total);
			return true;
		}

		private bool OnHandOver(string command, ISmartFoxPacket packet)
		{
			// The ending command and packet go along with the move to WinState, unlike the street
			// transitions in the subclasses, which move without them.
			this.MoveTo(new WinState(this.tableMachine), command, packet);
			return true;
		}
	}
}
