/*
 * Answers any event, ignoring its key and data, by asking the requesting state's parent machine to
 * switch to a new instance of T; the new() constraint is what allows that construction.
 */
using UnityEngine;

namespace Wellezo.Casino.StateMachine {
	public class NextStateEventHandler<T> : IStateEventHandler where T : State, new() {	
		public void Execute(State requestingState, string eventKey, object eventData) {
			requestingState.parentStateMachine.RequestState(new T());
		}
	}
}
