using UnityEngine;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Construct the specified popup.
	/// </summary>
	[Tooltip("Creates a Popup")]
	[ActionCategory("Popups")]
	public class CreatePopup : FsmStateAction
	{
		/// <summary>
		/// The popup to request
		/// </summary>
		[Tooltip("The Popup to request")]
		[RequiredField]
		public FsmString popupToCreate;

		public FsmGameObject storeResult;

		/// <summary>
		/// The reference to the event to fire off when the popup has been created.
		/// </summary>
		public FsmEvent popupCreatedEvent;
		
		private bool requestComplete;
		
		public override void OnEnter()
		{
			requestComplete = false;
		}

		public override void OnExit()
		{
		}

		private void OnPopupCreated(GameObject popup)
		{
			storeResult.Value = popup;
			requestComplete = true;
			Fsm.Event(popupCreatedEvent);
			Finish();
		}
	}
}
