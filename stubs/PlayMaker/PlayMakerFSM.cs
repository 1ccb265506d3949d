// Stand-in for PlayMaker's PlayMakerFSM component and its PlayMakerUtil helper. FSM assets (states,
// transitions, actions) are not written here, so an FSM runs nothing: it records the events sent to it,
// keeps the state set by SetState, and holds its variables by name.
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	private Fsm fsm;

	/// <summary>The FSM of this component; a copy made by Instantiate gets its own.</summary>
	public Fsm Fsm
	{
		get
		{
			if (fsm == null || fsm.Owner != this)
			{
				fsm = new Fsm(this, fsm != null ? fsm.Name : "FSM");
			}
			return fsm;
		}
	}

	public FsmVariables FsmVariables { get { return Fsm.Variables; } }

	public string[] ActiveStateNames
	{
		get { return Fsm.ActiveStateName == null ? new string[0] : new[] { Fsm.ActiveStateName }; }
	}

	public void SendEvent(string eventName) { Fsm.Event(eventName); }

	public void SetState(string stateName) { Fsm.SetState(stateName); }

	public static PlayMakerFSM FindFsmOnGameObject(GameObject go, string fsmName)
	{
		if (go == null) return null;
		return go.GetComponents<PlayMakerFSM>().FirstOrDefault(f => f.Fsm.Name == fsmName);
	}
}

public static class PlayMakerUtil
{
	/// <summary>Sets the variable of that name to the value, adding one of the value's kind if the FSM has none.</summary>
	public static void SetFsmVariable(FsmVariables variables, string name, object value)
	{
		NamedVariable variable = variables.Find(name) ?? variables.Add(name, value == null ? null : value.GetType());
		if (variable != null) variable.RawValue = value;
	}
}
