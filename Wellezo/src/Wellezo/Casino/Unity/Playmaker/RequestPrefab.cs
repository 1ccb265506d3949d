using UnityEngine;
using System;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;
#if UNITY_WP8
using Task = System.Threading.Tasks.Task;
#endif

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Request the specified prefab.
	/// </summary>
	[ActionCategory("GameObject")]
	[Tooltip("Requests a prefab instance from the Prefab Pool Manager")]
	public class RequestPrefab : FsmStateAction
	{
		/// <summary>
		/// The prefab to request
		/// </summary>
		[Tooltip("The Prefab to Request")]
		[RequiredField]
		public FsmString prefabToInstantiate;

		[Title("Store Result")]
		public FsmGameObject storeResult;

		[Title("Parent Object")]
		public FsmOwnerDefault parent;

		/// <summary>
		/// The reference to the event to fire off when the prefab has been created.
		/// </summary>
		[Title("Event to fire")]
		public FsmEvent objectCreatedEvent;

		public override void OnEnter()
		{
		}
		
		public override void OnExit()
		{
		}

		private void OnPrefabLoaded(GameObject prefabInstance)
		{
		}
	}
}
