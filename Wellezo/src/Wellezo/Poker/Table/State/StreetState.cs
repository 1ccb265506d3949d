/*
 * Betting round after the street card; a River packet announces the river card and moves the hand
 * to RiverState.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Unity.Playmaker;
using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Table.State
{
	public class StreetState : BettingRoundState
	{
		public new const string Name = "StreetState";

		public StreetState(TableStateMachine machine) : base(machine)
		{
			// Added after the base constructor's commands, so this round handles River alongside
			// the shared ones.
			this.AddSupportedCommand(Response.River.Command, this.OnRiver);
		}

		private bool OnRiver(string command, ISmartFoxPacket packet)
		{
			this.NotifyRiver(((Response.River)packet).card);
			this.MoveTo(new RiverState(this.tableMachine));
			return true;
		}
	}
}
