using UnityEngine;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Get a key-value pair from LocalStorage.
	/// </summary>
	[ActionCategory("Local Storage")]
	public class LocalStorageGet : FsmStateAction
	{
		/// <summary>
		/// KeyName of the value
		/// </summary>
		[Tooltip("Key to use for value retrieval")]
		public FsmString storageKey;

		/// <summary>
		/// Whether the variable stored is user specific or not
		/// </summary>
		[Tooltip("Is the variable user specific?")]
		public bool isUserSpecific;

		public override void OnEnter()
		{
		}

		private void GetIntValue()
		{
		}

		private void GetFloatValue()
		{
		}
		
		private void GetBooleanValue()
		{
		}
		
		private void GetStringValue()
		{
		}
	}
}
