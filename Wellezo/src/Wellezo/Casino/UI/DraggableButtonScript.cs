/*
 * On press, sends methodName to target when the target texture's local center lies within
 * MaxMagnitude of the origin, or always when triggerWhenPressedWithin is set. It also fires
 * onPressFsmEvent on the FSM of fsmObject when both are set.
 */
using Wellezo.Casino.Unity;
using UnityEngine;

namespace Wellezo.Casino.UI
{
	public class DraggableButtonScript : Behavior
	{
		public GameObject target;
		public GameObject fsmObject;
		public string methodName = null;
		public bool triggerWhenPressedWithin = false;
		public string onPressFsmEvent = null;
		private PlayMakerFSM fsm = null;
		public float MaxMagnitude = 20;
		private float MaxMagnitudeSquared = 0;

		public void Awake()
		{
			// Squared once in Awake, so a later change to MaxMagnitude has no effect. 20 gives
			// 400, and a center of (12, 16), whose squared length is 400, still triggers.
			MaxMagnitudeSquared = MaxMagnitude * MaxMagnitude;
			if (null != this.fsmObject)
			{
				this.fsm = this.fsmObject.GetComponent<PlayMakerFSM>();
			}
		}

		private void OnPress(bool isDown)
		{
			if (null == this.target)
			{
				return;
			}

			if (null != this.methodName)
			{
				Vector2 connectorCenter = this.target.GetComponent<UITexture>().localCenter;
				if (connectorCenter.sqrMagnitude <= MaxMagnitudeSquared || triggerWhenPressedWithin)
				{
					this.target.SendMessage(this.methodName);
				}
			}
			
			if ((null != this.fsmObject) && (string.IsNullOrEmpty(this.onPressFsmEvent) == false))
			{
				this.fsm.Fsm.Event(this.onPressFsmEvent);
			}
		}
	}
}
