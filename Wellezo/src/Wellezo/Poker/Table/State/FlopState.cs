/*
 * Flop betting round. On top of the shared betting commands, a Street packet announces its single
 * card and moves the hand to StreetState.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Unity.Playmaker;
using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Table.State
{
	public class FlopState : BettingRoundState
	{
		/// <summary>
		/// The new modifier hides a Name member of the base.
		/// </summary>
		public new const string Name = "FlopState";

		public FlopState(TableStateMachine machine) : base(machine)
		{
			this.AddSupportedCommand(Response.Street.Command, this.OnStreet);
		}

		private bool OnStreet(string command, ISmartFoxPacket packet)
		{
			this.NotifyStreet(((Response.Street)packet).card);
			this.MoveTo(new StreetState(this.tableMachine));
			return true;
		}
	}
}
