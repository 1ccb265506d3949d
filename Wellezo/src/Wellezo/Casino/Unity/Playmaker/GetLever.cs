#if UNITY_WP8
	using Task = System.Threading.Tasks.Task;
#endif
using UnityEngine;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
    /// <summary>
    /// A modular action to get a lever state from kong
    /// </summary>
    public class GetLever : FsmStateAction
    {
        /// <summary>
        /// Storage for the name of the lever to retrieve
        /// </summary>
        [Tooltip("Name of the lever to get")]
        public string leverName;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
		}
	}
}
