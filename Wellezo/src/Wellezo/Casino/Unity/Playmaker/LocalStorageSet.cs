using UnityEngine;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Stores a key-value pair to LocalStorage.
	/// </summary>
	[ActionCategory("Local Storage")]
	public class LocalStorageSet : FsmStateAction
	{
		/// <summary>
		/// KeyName to store at
		/// </summary>
		[Tooltip("Key to store at")]
		public FsmString storageKey;

		/// <summary>
		/// Whether the variable stored is user specific or not
		/// </summary>
		[Tooltip("Is the variable user specific?")]
		public bool isUserSpecific;

		public override void OnEnter()
		{
		}
		
		private void SetIntValue()
		{
		}
		
		private void SetFloatValue()
		{
		}
		
		private void SetBooleanValue()
		{
		}
		
		private void SetStringValue()
		{
		}
	}
}
