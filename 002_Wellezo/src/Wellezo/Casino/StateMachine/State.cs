/*
 * Base for the states of the event-driven machine. Each state has a name, a reference to its
 * owning machine that only states can set, virtual enter and exit hooks, and a list of
 * event-key-to-handler mappings.
 */
using System;
using System.Collections.Generic;

namespace Wellezo.Casino.StateMachine {
	public abstract class State {
		private class EventHandlerMapping {
			public EventHandlerMapping (string key, IStateEventHandler handler) {
				eventKey = key;
				eventHandler = handler;
			}
			
			public string eventKey { private set; get; }
			public IStateEventHandler eventHandler { private set; get; }
		}

		/// <summary>
		/// A list rather than a dictionary, so one key can map to several handlers and the same
		/// pair can appear twice.
		/// </summary>
		private List<EventHandlerMapping> eventMappings;
		protected IGameAbstractionLayer game;

		/// <summary>
		/// Same shape as IStateEventHandler.Execute; StateMachine uses it for its global and
		/// unhandled event hooks.
		/// </summary>
		public delegate void EventHandler(State requestingState, string eventKey, object eventData);

		public State() {
		}

		public State(IGameAbstractionLayer game) {
		}

		public abstract string name { get; }

		public StateMachine parentStateMachine { protected set; get; }

		public virtual void OnEnter() {
		}

		public virtual void OnExit() {
		}
		
		public void OnEvent(string eventKey, object eventData) {
		}

		public void AddEventHandler(string key, IStateEventHandler handler) {
		}

		public void RemoveEventHandler(string key, IStateEventHandler handler) {
		}
	}
}
