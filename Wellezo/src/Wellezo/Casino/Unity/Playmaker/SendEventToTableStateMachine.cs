using UnityEngine;
using Wellezo.Poker;
using Wellezo.Core.Util;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	
	/// <summary>
	/// Send event through service locator under a /FiniteStateMachines/ path.
	/// </summary>
	[ActionCategory("StateMachine")]
	[Tooltip("Sends an event through the table state machine")]
	public class SendEventToTableStateMachine : FsmStateAction
	{
		/// <summary>
		/// The event to send.
		/// </summary>
		[UIHint(UIHint.FsmString)]
		public FsmString eventName;
		
		public override void Reset()
		{
		}

		public override void OnEnter()
		{
		}
	}
}
