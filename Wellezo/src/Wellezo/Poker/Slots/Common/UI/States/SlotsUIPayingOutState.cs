using UnityEngine;

using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUIPayingOutState : SlotsUIState
	{
		private const string Name = "SlotsUIPayingOutState";

		public SlotsUIPayingOutState(SlotsUIStateMachine machine) : base(machine)
		{
		}

		/// <summary>
		/// Shows each paid line of the spin on the machine's pay lines, then the machine is ready again.
		/// </summary>
		public override void OnEnter()
		{
			PayLineGenerator payLineGenerator = stateMachine.fsmManager.GetComponentInChildren<PayLineGenerator>();
			if (payLineGenerator != null)
			{
				foreach (SlotsSpinPayoutEntry entry in stateMachine.slotMachineModel.spinResponse.payoutEntries)
				{
					PayLine payLine = payLineGenerator.payLines[entry.matchDetails.lineId];
					payLine.Display();
					payLine.PayOut();
				}
			}
			TransitionTo(SlotsConstAndEnum.ReadyToSpinState);
		}
	}
}
