using UnityEngine;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Recycle prefab
	/// </summary>
	[ActionCategory("GameObject")]
	[Tooltip("Recycles a prefab to the Prefab Pool Manager")]
	public class RecyclePrefab : FsmStateAction
	{
		/// <summary>
		/// The instantiated GameObject to recycle
		/// </summary>
		[Tooltip("The GameObject to recycle.")]
		[RequiredField] public FsmOwnerDefault objectToRecycle;

		/// <summary>
		/// The game object variable to null out
		/// </summary>
		[Tooltip("Set this to the game object variable you've stored the object to recycle in if you want to null it's reference (you should).")]
		public FsmGameObject clearGameObjectVariable;

		public override void OnEnter()
		{
		}
	}
}
