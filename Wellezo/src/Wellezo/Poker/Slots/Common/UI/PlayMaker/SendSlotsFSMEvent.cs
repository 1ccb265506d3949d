/*
 * A PlayMaker action that forwards eventName to the owner's SlotsUIStateMachine through
 * SendSlotsEvent and finishes in the same frame. The state machine is found through the owner's
 * SlotsUIFSMManager and cached until the owner changes.
 */
using System;

using HutongGames.PlayMaker;
using UnityEngine;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Core.Util;

namespace Wellezo.Poker.Slots.Common.UI.PlayMaker
{
	[ActionCategory("Slots")]
	[Tooltip("Sends Slots FSM event.")]
	public class SendSlotsFSMEvent : FsmStateAction
	{
		public const string LogChannel				= "SlotsDebug";
		
		[RequiredField]
		[Tooltip("GameObject that has a SlotsBehavior attached")]
		[CheckForComponent(typeof(SlotsBehavior))]
		public FsmOwnerDefault ownerGameObject;
		
		[RequiredField]
		[Tooltip("The name of the event to send")]
		public FsmString eventName;
		
		protected GameObject cachedGameObject;
		protected SlotsUIStateMachine cachedUIStateMachine;
		protected NamedVariable targetVariable;
		
		public override void Reset()
		{
		}
		
		public override void OnEnter()
		{
			this.Initialize();
			// A missing state machine is logged and turned into an exception, so the event is
			// never dropped without notice.
			if (this.cachedUIStateMachine == null)
			{
				var error = new Error("{0}.OnEnter(): Invalid owner GameObject ('{1}')! No SlotsUIStateMachine found!",
					this.GetType().Name,
					this.ownerGameObject != null ? this.ownerGameObject.ToString() : "null");
				Log.Error(SendSlotsFSMEvent.LogChannel, error);
				throw new InvalidOperationException(error.ToString());
			}
			this.cachedUIStateMachine.SendSlotsEvent(this.eventName.Value);
			// Finishing at once makes this a one-shot action, even if the FSM stays in the same
			// state.
			base.Finish();
		}
		
		protected void Initialize()
		{
			var owner = this.Fsm.GetOwnerDefaultTarget(this.ownerGameObject);
			// A null owner only logs a warning, and any state machine cached from an earlier owner
			// is still used.
			if (owner == null)
			{
				Log.Warning(SendSlotsFSMEvent.LogChannel, this.GetType().Name + ".Initialize(): Invalid owner GameObject ('{0}')!", this.ownerGameObject != null ? this.ownerGameObject.ToString() : "null");
				return;
			}
			
			// The component lookup runs only when the owner changes, so repeated entries reuse the
			// cache.
			if (this.cachedGameObject == null || owner != this.cachedGameObject)
			{
				this.cachedGameObject = owner;
				SlotsUIFSMManager manager = owner.GetComponent<SlotsUIFSMManager>();
				this.cachedUIStateMachine = manager != null ? manager.slotsUIStateMachine : null;
			}
		}
	}
}
