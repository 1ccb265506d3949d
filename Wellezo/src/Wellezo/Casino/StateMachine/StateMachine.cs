/*
 * Owns the current state, which everyone can read but only this class can set. It exposes two
 * State.EventHandler events, one for every event and one for events no state handled. The logging
 * helpers carry Conditional on CASINO_LOG, so builds without that symbol drop every call to them.
 */
using UnityEngine;
using System;

namespace Wellezo.Casino.StateMachine {
	public abstract class StateMachine {
		public event State.EventHandler globalEventHandler;
		public event State.EventHandler unhandledEventHandler;
	
		public State currentState { private set; get; }

		public string name { private set; get; }

		/// <summary>
		/// True once a first state has been requested; TableStateMachine holds events back until then.
		/// </summary>
		public bool Started { private set; get; }

		protected StateMachine () {
		}

		protected StateMachine (string name) {
			this.name = name;
		}

		public void RequestState (Wellezo.Casino.StateMachine.State newState) {
			LogEventState (newState == null ? null : newState.name, "RequestState");
			if (this.currentState != null) {
				this.currentState.OnExit ();
			}

			this.currentState = newState;
			this.Started = true;
			if (newState != null) {
				newState.parentStateMachine = this;
				newState.OnEnter ();
			}
		}
		
		/// <summary>
		/// Leaves the current state; the machine has none until the next request.
		/// </summary>
		public void Pop () {
			RequestState (null);
		}

		public void SendEvent(string eventKey, object eventData) {
			LogEventSend (eventKey, eventData);
			if (this.globalEventHandler != null) {
				this.globalEventHandler (this.currentState, eventKey, eventData);
			}

			if (this.currentState != null) {
				this.currentState.OnEvent (eventKey, eventData);
			}
		}

		public void NotifyUnhandledEvent (State requestingState, string eventKey, object eventData) {
			LogEventState (eventKey, "Unhandled");
			if (this.unhandledEventHandler != null) {
				this.unhandledEventHandler (requestingState, eventKey, eventData);
			}
		}
		
		// NOTE: Conditional attribute won't compile unless it has a void return type.
		[System.Diagnostics.Conditional ("CASINO_LOG")]
		private void LogEventState (string eventName, string eventType) {
			Debug.Log (string.Format ("[{0}] {1}: {2} (state {3})", this.name, eventType, eventName, this.currentState == null ? null : this.currentState.name));
		}
		
		[System.Diagnostics.Conditional ("CASINO_LOG")]
		private void LogEventSend (string eventKey, object eventData) {
			Debug.Log (string.Format ("[{0}] SendEvent: {1} {2}", this.name, eventKey, eventData));
		}
	}
}
