/*
 * A PlayMaker action that copies one public property of the current spin response into the FSM
 * variable with the same name. OnEnter reads once and finishes unless everyFrame is set, in which
 * case OnUpdate reads again every frame. Each read finds the SlotsUIStateMachine through the
 * owner's SlotsUIFSMManager and caches it per owner. The property is found by reflection on
 * SlotsSpin, and only bool, int and string values are copied.
 */
using System;

using HutongGames.PlayMaker;
using UnityEngine;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Core.Util;
using SpinResponse = Wellezo.Poker.Slots.Common.Smartfox.Packets.Response.SlotsSpin;
using SlotsSpinsResponse = Wellezo.Poker.Slots.Common.Smartfox.Packets.Response.SlotsSpin;

namespace Wellezo.Poker.Slots.Common.UI.PlayMaker
{
	[ActionCategory("Slots")]
	[Tooltip("Retrieves data from the current SlotsSpin response, if available.")]
	public class GetSpinResponseData : FsmStateAction
	{
		public const string LogChannel = "SlotsDebug";
		
		[RequiredField]
		[Tooltip("GameObject that has a SlotsBehavior attached")]
		[CheckForComponent(typeof(SlotsBehavior))]
		public FsmOwnerDefault ownerGameObject;
		
		[RequiredField]
		[Tooltip("The name of the property to be retrieved from the spin response")]
		public FsmString responsePropertyName;
		
		[Tooltip("Repeat every frame.")]
		public bool everyFrame;

		protected GameObject cachedGameObject;
		protected SlotsUIStateMachine cachedUIStateMachine;
		protected NamedVariable targetVariable;
		
		public override void Reset()
		{
		}
		
		public override void OnEnter()
		{
			this.DoGetSpinResponseData();
			
			// With everyFrame set the action stays active, so OnUpdate keeps polling, for example
			// until a response arrives.
			if (!this.everyFrame)
			{
				base.Finish();
			}
		}
		
		public override void OnUpdate()
		{
			this.DoGetSpinResponseData();
		}
		
		/// <summary>
		/// The manager is looked up again only when the owner changes, so repeated frames reuse the
		/// cached state machine.
		/// </summary>
		protected void Initialize()
		{
			var owner = this.Fsm.GetOwnerDefaultTarget(this.ownerGameObject);
			// A null owner returns early and leaves any earlier cache in place, so a state machine
			// found before is still used.
			if (owner == null)
			{
				Log.Warning(GetSpinResponseData.LogChannel, this.GetType().Name + ".DoGetSpinInformation(): Invalid owner GameObject ('{0}')!", this.ownerGameObject != null ? this.ownerGameObject.ToString() : "null");
				return;
			}
			
			if (this.cachedGameObject == null || owner != this.cachedGameObject)
			{
				this.cachedGameObject = owner;
				SlotsUIFSMManager manager = owner.GetComponent<SlotsUIFSMManager>();
				// A missing manager leaves the cache null, and DoGetSpinResponseData then throws.
				this.cachedUIStateMachine = manager != null ? manager.slotsUIStateMachine : null;
			}
		}
		
		protected void DoGetSpinResponseData()
		{
			this.Initialize();
			if (this.cachedUIStateMachine == null)
			{
				var error = new Error("{0}.DoGetSpinResponseData(): Invalid owner GameObject ('{1}')! No SlotsUIStateMachine found!",
					this.GetType().Name,
					this.ownerGameObject != null ? this.ownerGameObject.ToString() : "null");
				Log.Error(SpinResponse.LogChannel, error);
				// Throwing stops the action, rather than letting it write nothing while appearing
				// to succeed.
				throw new InvalidOperationException(error.ToString());
			}
			
			// With no response yet the method returns quietly and leaves the FSM variable
			// unchanged.
			if (this.cachedUIStateMachine.loggedInPlayerModel.spinResponseReceived == null)
			{
				Log.Debug(SpinResponse.LogChannel, "{0}.DoGetSpinResponseData(): Invalid spin response!", this.GetType().Name);
				return;
			}
			
			// The name must match a public property exactly. For example, a property named "X" is
			// written to the FSM variable named "X".
			var property = typeof(SlotsSpinsResponse).GetProperty(this.responsePropertyName.Value);
			if (property == null)
			{
				Log.Debug(SpinResponse.LogChannel, "{0}.DoGetSpinResponseData(): Property '{1}' not found in SlotsSpinResponse!", this.GetType().Name, this.responsePropertyName.Value);
				return;
			}
			
			// Properties of any type other than bool, int or string are found but never copied.
			if (property.PropertyType == typeof(bool))
			{
				Fsm.GetFsmBool(this.responsePropertyName.Value).Value = (bool) property.GetValue(this.cachedUIStateMachine.loggedInPlayerModel.spinResponseReceived, null);
			}
			else if (property.PropertyType == typeof(int))
			{
				Fsm.GetFsmInt(this.responsePropertyName.Value).Value = (int) property.GetValue(this.cachedUIStateMachine.loggedInPlayerModel.spinResponseReceived, null);
			}
			else if (property.PropertyType == typeof(string))
			{
				Fsm.GetFsmString(this.responsePropertyName.Value).Value = (string) property.GetValue(this.cachedUIStateMachine.loggedInPlayerModel.spinResponseReceived, null);
			}
		}
	}
}
