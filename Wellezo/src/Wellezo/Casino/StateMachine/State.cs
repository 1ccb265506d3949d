/*
 * Base for the states of the event-driven machine. Each state has a name, a reference to its
 * owning machine that states set and the machine hands on when it enters the state, virtual enter
 * and exit hooks, and a list of event-key-to-handler mappings.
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
			this.eventMappings = new List<EventHandlerMapping>();
		}

		public State(IGameAbstractionLayer game) : this() {
			this.game = game;
		}

		public State(string name, StateMachine machine) : this() {
			this.name = name;
			this.parentStateMachine = machine;
		}

		public string name { private set; get; }

		public StateMachine parentStateMachine { protected internal set; get; }

		public virtual void OnEnter() {
		}

		public virtual void OnExit() {
		}
		
		public void OnEvent(string eventKey, object eventData) {
			// FindAll hands back a copy, so a handler may add or remove mappings, or change state.
			List<EventHandlerMapping> handlers = this.eventMappings.FindAll(mapping => mapping.eventKey == eventKey);
			foreach (EventHandlerMapping mapping in handlers) {
				mapping.eventHandler.Execute(this, eventKey, eventData);
			}

			if (handlers.Count == 0 && this.parentStateMachine != null) {
				this.parentStateMachine.NotifyUnhandledEvent(this, eventKey, eventData);
			}
		}

		public void AddEventHandler(string key, IStateEventHandler handler) {
			this.eventMappings.Add(new EventHandlerMapping(key, handler));
		}

		public void RemoveEventHandler(string key, IStateEventHandler handler) {
			int index = this.eventMappings.FindIndex(mapping => mapping.eventKey == key && mapping.eventHandler == handler);
			if (index >= 0) {
				this.eventMappings.RemoveAt(index);
			}
		}
	}
}
