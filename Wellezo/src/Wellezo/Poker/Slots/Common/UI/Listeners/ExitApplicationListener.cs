/*
 * A Behavior that exposes a single public method, OnExit, which takes no arguments. Because it is
 * public and has no parameters, it can be bound as a callback from the inspector or from other
 * scripts.
 */
using UnityEngine;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Request;
using Wellezo.Poker.Slots.Common.Smartfox.State;

namespace Wellezo.Poker.Slots.Common.UI.Listeners
{
    public class ExitApplicationListener : Behavior
    {
        /// <summary>
        /// Public and parameterless, so a UI event or another script can call it directly.
        /// </summary>
        public void OnExit()
        {
            SlotsSession.Instance.LogOut();
            Application.Quit();
        }
    }
}
