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

		public abstract string name { get; }

		protected StateMachine () {
		}

		public void RequestState (Wellezo.Casino.StateMachine.State newState) {
		}
		
		public void SendEvent(string eventKey, object eventData) {
		}

		public void NotifyUnhandledEvent (State requestingState, string eventKey, object eventData) {
		}
		
		// NOTE: Conditional attribute won't compile unless it has a void return type.
		[System.Diagnostics.Conditional ("CASINO_LOG")]
		private void LogEventState (string eventName, string eventType) {
		}
		
		[System.Diagnostics.Conditional ("CASINO_LOG")]
		private void LogEventSend (string eventKey, object eventData) {
		}
	}
}
