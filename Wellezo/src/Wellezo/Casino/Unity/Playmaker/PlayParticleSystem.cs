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
	/// Play the particle system.
	/// </summary>
	[Tooltip("Plays the particle system.")]
	[ActionCategory("Particles")]
	public class PlayParticleSystem : FsmStateAction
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
