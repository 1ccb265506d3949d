/*
 * Routes named game events to PlayMaker state machines. Machines register per event name through
 * SubscribeToEvent, and an incoming event goes to the machines subscribed to it. Only when an
 * event has no subscribers and onlyBroadcastToSubscribedFsms is false does it go to every child
 * machine that the derived class returns. The OnSelect variants also write an int, bool or string
 * FSM variable, and SetFSMVariables is a hook that runs after each delivery. Derived classes
 * attach to the game's event source in Awake and detach in OnDestroy. All four dispatch methods
 * take the same lock, but subscription changes do not take it.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity
{
	using Wellezo.Casino.StateMachine;

	public abstract class AbstractFSMManager : MonoBehaviour, IEventListener
	{
		public const string GlobalListener = "ListenForAllEvents";
		
		private static AbstractFSMManager internalCurrentInstance = null;
		
		/// <summary>
		/// Created on the first subscription, so null means nothing has ever subscribed, and every
		/// reader checks for null first. Because each event uses a set, subscribing the same
		/// machine twice to one event still delivers the event to it once.
		/// </summary>
		Dictionary<string, HashSet<PlayMakerFSM>> eventToSubscribedStateMachines = null;
		
		/// <summary>
		/// While this is true, an event with no subscribers is dropped rather than sent to every
		/// child machine.
		/// </summary>
		bool onlyBroadcastToSubscribedFsms = true;

		/// <summary>
		/// Shared by the four dispatch methods, so only one delivery runs at a time.
		/// </summary>
		private object gameEventLock = new object();

		/// <summary>
		/// A derived class that overrides Awake or OnDestroy must call the base method, or the
		/// subscription is not made or not removed.
		/// </summary>
		protected virtual void Awake()
		{
			this.SubscribeToGameAbstractionLayer();
		}
		
		protected virtual void OnDestroy()
		{
			this.UnsubscribeFromGameAbstractionLayer();
		}

		protected abstract List<PlayMakerFSM> GetChildFSMs();
		
		/// <summary>
		///	Subscribe OnSelectInGameEvent() to a game's events
		/// </summary>
		protected abstract void SubscribeToGameAbstractionLayer();
		
		/// <summary>
		///	Unsubscribe OnSelectInGameEvent() to a game's events
		/// </summary>
		protected abstract void UnsubscribeFromGameAbstractionLayer();

		
		/// <summary>
		/// Can be called before any event arrives, because it creates the table and the event's set
		/// when they are first needed.
		/// </summary>
		public void SubscribeToEvent(string eventName, PlayMakerFSM fsmToSubscribe)
		{
			if (this.eventToSubscribedStateMachines == null)
			{
				this.eventToSubscribedStateMachines = new Dictionary<string, HashSet<PlayMakerFSM>>();
			}
			
			if (this.eventToSubscribedStateMachines.ContainsKey(eventName) == false)
			{
				this.eventToSubscribedStateMachines.Add(eventName, new HashSet<PlayMakerFSM>());
			}
			
			this.eventToSubscribedStateMachines[eventName].Add(fsmToSubscribe);
		}
		
		/// <summary>
		/// Unknown event names and machines that are not subscribed are ignored. A set emptied here
		/// stays in the table, and the Count check in dispatch treats it as having no subscribers.
		/// </summary>
		public void UnsubscribeFromEvent(string eventName, PlayMakerFSM fsmToUnsubscribe)
		{
			if (this.eventToSubscribedStateMachines != null && this.eventToSubscribedStateMachines.ContainsKey(eventName) == true)
			{
				this.eventToSubscribedStateMachines[eventName].Remove(fsmToUnsubscribe);
			}
		}

		/// <summary>
		/// A hook that runs after each machine receives the event. The base version ignores data.
		/// </summary>
		virtual protected void SetFSMVariables(PlayMakerFSM fsm, CheckableDictionary data)
		{
		}
		
		/// <summary>
		///	Broadcase event to State Machines that are subscribed to events
		/// </summary>
		/// <param name='eventName'>
		///	Name of event to send State Machines
		///	</param>
		/// <param name='data'>
		///	Not used.  Update derived class functions to use data if necessary
		///	</param>
		public void OnGameEvent(string eventName, CheckableDictionary data)
		{
			lock (this.gameEventLock)
			{
				// An event whose set is empty counts as unsubscribed and can fall through to the
				// broadcast branch.
				if (this.eventToSubscribedStateMachines != null && 
				    this.eventToSubscribedStateMachines.ContainsKey(eventName) &&
					this.eventToSubscribedStateMachines[eventName].Count > 0)
				{
					foreach (var subscribedStateMachine in this.eventToSubscribedStateMachines[eventName])
					{
						// The hook runs after the event is fired, not before it.
						subscribedStateMachine.Fsm.Event(eventName);
						SetFSMVariables(subscribedStateMachine, data);
					}
				}
				else if (this.onlyBroadcastToSubscribedFsms == false)
				{
					// Sending events to all FSMs
					List<PlayMakerFSM> childFSMs = this.GetChildFSMs();
					
					// A null list from GetChildFSMs sends nothing.
					if (childFSMs != null)
					{
						for (int ix = 0; ix < childFSMs.Count; ++ix)
						{
							childFSMs[ix].Fsm.Event(eventName);
							SetFSMVariables(childFSMs[ix], data);
						}
					}
				}
			}
		}
		
		public void OnSelectInEvent(string eventName, string variableName, int val, CheckableDictionary data)
		{
			lock (this.gameEventLock)
			{
				if (this.eventToSubscribedStateMachines != null && 
				    this.eventToSubscribedStateMachines.ContainsKey(eventName) &&
					this.eventToSubscribedStateMachines[eventName].Count > 0)
				{
					foreach (var subscribedStateMachine in this.eventToSubscribedStateMachines[eventName])
					{
						// The variable is written before the event fires, so the state this event
						// enters can read it.
						subscribedStateMachine.FsmVariables.GetFsmInt(variableName).Value = val;						
						subscribedStateMachine.Fsm.Event(eventName);
						SetFSMVariables(subscribedStateMachine, data);
					}
				}
				else if (this.onlyBroadcastToSubscribedFsms == false)
				{
					List<PlayMakerFSM> childFSMs = this.GetChildFSMs();

					if (childFSMs != null)
					{
						for (int ix = 0; ix < childFSMs.Count; ++ix)
						{
							// Unlike the subscribed path, child machines get the event first and
							// the variable afterwards. Every data entry is also copied into their
							// variables by key, so data must not be null on this path.
							childFSMs[ix].Fsm.Event(eventName);
							childFSMs[ix].FsmVariables.GetFsmInt(variableName).Value = val;
							
							foreach (string key in data.Keys)
							{
								PlayMakerUtil.SetFsmVariable(childFSMs[ix].FsmVariables, key, data[key]);
							}
							
							SetFSMVariables(childFSMs[ix], data);
						}
					}
				}
			}
		}

		public void OnSelectBoolEvent(string eventName, string variableName, bool val, CheckableDictionary data)
		{
			lock (this.gameEventLock)
			{
				if (this.eventToSubscribedStateMachines != null && 
				    this.eventToSubscribedStateMachines.ContainsKey(eventName) &&
					this.eventToSubscribedStateMachines[eventName].Count > 0)
				{
					foreach (var subscribedStateMachine in this.eventToSubscribedStateMachines[eventName])
					{
						// The same order as the int variant applies here: the bool variable is set
						// first, then the event is fired.
						subscribedStateMachine.FsmVariables.GetFsmBool(variableName).Value = val;						
						subscribedStateMachine.Fsm.Event(eventName);
						SetFSMVariables(subscribedStateMachine, data);
					}
				}
				else if (this.onlyBroadcastToSubscribedFsms == false)
				{
					List<PlayMakerFSM> childFSMs = this.GetChildFSMs();

					if (childFSMs != null)
					{
						for (int ix = 0; ix < childFSMs.Count; ++ix)
						{
							childFSMs[ix].Fsm.Event(eventName);
							// As in the int broadcast, the event is fired first, then the variable
							// and the data entries are set.
							childFSMs[ix].FsmVariables.GetFsmBool(variableName).Value = val;
							
							foreach (string key in data.Keys)
							{
								PlayMakerUtil.SetFsmVariable(childFSMs[ix].FsmVariables, key, data[key]);
							}
							
							SetFSMVariables(childFSMs[ix], data);
						}
					}
				}
			}
		}		

		public void OnSelectStringEvent(string eventName, string variableName, string val, CheckableDictionary data)
		{
			lock (this.gameEventLock)
			{
				if (this.eventToSubscribedStateMachines != null && 
				    this.eventToSubscribedStateMachines.ContainsKey(eventName) &&
					this.eventToSubscribedStateMachines[eventName].Count > 0)
				{
					foreach (var subscribedStateMachine in this.eventToSubscribedStateMachines[eventName])
					{
						// The string variable is set before the event is fired, as in the other
						// subscribed paths.
						subscribedStateMachine.FsmVariables.GetFsmString(variableName).Value = val;						
						subscribedStateMachine.Fsm.Event(eventName);
						SetFSMVariables(subscribedStateMachine, data);
					}
				}
				else if (this.onlyBroadcastToSubscribedFsms == false)
				{
					List<PlayMakerFSM> childFSMs = this.GetChildFSMs();

					if (childFSMs != null)
					{
						for (int ix = 0; ix < childFSMs.Count; ++ix)
						{
							childFSMs[ix].Fsm.Event(eventName);
							// As in the other broadcasts, the event is fired first, then the
							// variable and the data entries are set.
							childFSMs[ix].FsmVariables.GetFsmString(variableName).Value = val;
							
							foreach (string key in data.Keys)
							{
								PlayMakerUtil.SetFsmVariable(childFSMs[ix].FsmVariables, key, data[key]);
							}
							
							SetFSMVariables(childFSMs[ix], data);
						}
					}
				}
			}
		}
	}
}
