using Wellezo.Casino.Unity;
using UnityEngine;

namespace Wellezo.Casino.UI
{
	/// <summary>
	/// Added for both the event and proper event checking driven by a playermaker FSM
	/// Will call the specified FSM event on this button depending on the onUpPress/onDownPress properties
	/// </summary>
	public class ButtonFSMDriver : Behavior
	{
		public string onDownPress;
		public string onUpPress;
		public string onPreciseUpPress;
		private PlayMakerFSM fsm = null;
		public GameObject target;

		private void Start()
		{
			this.fsm = this.GetComponent<PlayMakerFSM>();
		}

		private void OnPress(bool isDown)
		{
			if (isDown)
			{
				this.fsm.Fsm.Event(this.onDownPress);
			}
			else
			{
				this.fsm.Fsm.Event(this.onUpPress);
			}
		}
		
		public void OnPreciseUp()
		{
			if (this.fsm != null)
			{
				this.fsm.Fsm.Event(this.onPreciseUpPress);
			}
		}
	}
}
