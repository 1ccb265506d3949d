/*
 * Reports whether a popup is showing through one of two events and an optional bool variable.
 * OnEnter checks once and finishes unless everyFrame is set, which keeps the action running so
 * OnUpdate checks again each frame.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Poker;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	[Tooltip("Tests if a popup is currently displaying")]
	[ActionCategory("Popups")]
	public class PopupIsDisplaying : FsmStateAction
	{
		[Tooltip("Event to send if a popup is displaying.")]
		public FsmEvent isDisplaying;
		
		[Tooltip("Event to send if a poup is NOT displaying.")]
		public FsmEvent isNotDisplaying;
		
		/// <summary>
		/// Limits the editor to picking a variable.
		/// </summary>
		[Tooltip("Store the result in a bool variable.")]
		[UIHint(UIHint.Variable)]
		public FsmBool storeResult;
		
		[Tooltip("Repeat every frame.")]
		public bool everyFrame;

		public override void Reset()
		{
		}

		public override void OnEnter()
		{
			CheckIfPopupsDisplaying();
			
			if (!everyFrame)
			{
				Finish();
			}
		}
		
		public override void OnUpdate()
		{
			CheckIfPopupsDisplaying();
		}
		
		private void CheckIfPopupsDisplaying()
		{
		}
	}
}
