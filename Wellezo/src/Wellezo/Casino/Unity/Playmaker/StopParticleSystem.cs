/*
 * A PlayMaker particle action whose target, an FsmOwnerDefault, selects either the state machine's
 * owner or another chosen game object.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Stop the particle system.
	/// </summary>
	[Tooltip("Stop the particle system.")]
	[ActionCategory("Particles")]
	public class StopParticleSystem : FsmStateAction
	{
		public FsmOwnerDefault target;
		
		public override void Reset()
		{
			
		}
		
		public override void OnEnter()
		{
			
		}
	}
}
