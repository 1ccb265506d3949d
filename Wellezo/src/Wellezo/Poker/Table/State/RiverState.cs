/*
 * Last betting round. It adds no commands, so only the shared betting handlers apply, including
 * the hand's end.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Unity.Playmaker;

namespace Wellezo.Poker.Table.State
{
	public class RiverState : BettingRoundState
	{
		public new const string Name = "RiverState";

		public RiverState(TableStateMachine machine) : base(machine)
		{
		}
	}
}
