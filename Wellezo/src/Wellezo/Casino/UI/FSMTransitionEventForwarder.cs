/*
 * Turns TransitionOn and TransitionOff messages into the zyScreenTransitionOn and
 * zyScreenTransitionOff events on the PlayMakerFSM of the same object, and ignores them when there
 * is no FSM.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.UI
{
	public class FSMTransitionEventForwarder : Behavior
	{
		private const string TransitionOnEvent = "zyScreenTransitionOn";
		private const string TransitionOffEvent = "zyScreenTransitionOff";

		private PlayMakerFSM fsm;

		public void Start()
		{
			this.fsm = gameObject.GetComponent<PlayMakerFSM>();
		}

		private void TransitionOn()
		{
			if (this.fsm != null)
			{
				this.fsm.SendEvent(TransitionOnEvent);
			}
		}

		private void TransitionOff()
		{
			if (this.fsm != null)
			{
				this.fsm.SendEvent(TransitionOffEvent);
			}
		}
	}
}
