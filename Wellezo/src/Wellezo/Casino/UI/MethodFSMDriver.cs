using System.Linq;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.UI
{
	/// <summary>
	/// Will call the specified event on the FSM that is specified. Does not have to be on the same gameObject as the Playmaker FSM object
	/// </summary>
	public class MethodFSMDriver : Wellezo.Casino.Unity.Behavior 
	{
		public string eventName;
		public PlayMakerFSM fsm;

		public void Start ()
		{
				
		}
		
		public void SendEvent() 
		{
			this.fsm.FsmVariables.GetFsmString("previousEvents").Value += "(" + this.eventName + " from " + this.name + ")";
			this.fsm.SendEvent(this.eventName);
		}
	}
}
