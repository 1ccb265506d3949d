/*
 * A helper that links an NGUI button to a PlayMaker state machine. The RequireComponent attribute
 * makes Unity add a UIButton to the same GameObject. The target FSM and the event name are set in
 * the inspector, and DispatchEvent is the method to call.
 */
using UnityEngine;

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    /// <summary>
    /// This script was designed as a helper, since narrowing
    /// down the loaded police.prefab took too much time while
    /// other functionality bottlenecked.
    /// </summary>
    [RequireComponent(typeof(UIButton))]
    public class PlayMakerEventDispatcher : MonoBehaviour
    {
        #pragma warning disable 0649 // Variable 'blah' is never assigned to, and will always have its default value
        /// <summary>
        /// This is set only in the inspector, which is why the unassigned-field warning is turned
        /// off around these fields.
        /// </summary>
        public PlayMakerFSM targetFsm;
        /// <summary>
        /// The name of the event meant for targetFsm.
        /// </summary>
        public string eventName;
        #pragma warning restore 0649

        public void DispatchEvent()
        {
            targetFsm.SendEvent(eventName);
        }
    }
}
