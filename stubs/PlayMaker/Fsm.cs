// Stand-in for PlayMaker's Fsm and FsmStateAction: an Fsm records the events sent to it (the active state
// is left as it is, since no FSM asset says where an event leads), and resolves an action's owner target.
// An action runs only when something calls its OnEnter/OnUpdate/OnExit, as no FSM asset lists it here.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		private readonly List<string> eventsSent = new List<string>();

		public Fsm(MonoBehaviour owner, string name)
		{
			Owner = owner;
			Name = name;
			Variables = new FsmVariables();
		}

		internal MonoBehaviour Owner { get; private set; }
		public string Name { get; set; }
		public FsmVariables Variables { get; private set; }
		public string ActiveStateName { get; private set; }

		/// <summary>The names of the events sent to this FSM, oldest first.</summary>
		public IList<string> EventsSent { get { return eventsSent.AsReadOnly(); } }

		public void Event(string eventName)
		{
			if (!string.IsNullOrEmpty(eventName)) eventsSent.Add(eventName);
		}

		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent != null) Event(fsmEvent.Name);
		}

		public void SetState(string stateName) { ActiveStateName = stateName; }

		/// <summary>The object an action works on: the one given, else the FSM's own.</summary>
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null) return null;
			if (ownerDefault.GameObject != null && ownerDefault.GameObject.Value != null) return ownerDefault.GameObject.Value;
			return Owner != null ? Owner.gameObject : null;
		}

		public FsmBool GetFsmBool(string name) { return Variables.GetFsmBool(name); }
		public FsmInt GetFsmInt(string name) { return Variables.GetFsmInt(name); }
		public FsmString GetFsmString(string name) { return Variables.GetFsmString(name); }
	}

	public abstract class FsmStateAction
	{
		/// <summary>The FSM running this action.</summary>
		public Fsm Fsm { get; set; }

		public bool Finished { get; private set; }

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public virtual void OnExit() { }

		public void Finish() { Finished = true; }
	}
}
