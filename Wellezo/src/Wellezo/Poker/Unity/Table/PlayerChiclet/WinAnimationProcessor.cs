/*
 * Turns a win type into events on a player chiclet's FSM. It is built with the chiclet and a
 * WinAnimationsConfig and keeps a string-keyed cache of WinAnimation objects. Dispose clears that
 * cache, and PlayWinAnimation is the only method that acts on the chiclet.
 */
using System.Collections.Generic;
using Wellezo.Poker.Unity.Table.PlayerChiclet;
using UnityEngine;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class WinAnimationProcessor
    {
        public enum WinAnimationType
        {
            NormalWin,
            BigChipWin,
            HighHand,
            BigChipAndHighHand
        }

        private PlayerChiclet chiclet;
        private WinAnimationsConfig winAnimationsConfig;
        private Dictionary<string, WinAnimation> cachedWinAnimations;

        public WinAnimationProcessor(PlayerChiclet chiclet, WinAnimationsConfig config)
        {
            this.chiclet = chiclet;
            this.winAnimationsConfig = config;
            this.cachedWinAnimations = new Dictionary<string, WinAnimation>();
        }

        /// <summary>
        /// Tells the chiclet's FSM which win to show: the normal win, the big chip win, the high hand, or both of those.
        /// </summary>
        public void PlayWinAnimation(WinAnimationType winAnimationType)
        {
            // A chiclet without an FSM gets no event, whatever the win type.
            if (this.chiclet.fsm == null)
            {
                return;
            }
            if (winAnimationType == WinAnimationType.NormalWin)
            {
                this.chiclet.fsm.SendEvent(FSMEvents.NormalWin);
            }
            // These are separate ifs rather than else-ifs, so BigChipAndHighHand sends two events
            // in order, BigChipWin then BigHandWin, while NormalWin sends only NormalWin.
            if (winAnimationType == WinAnimationType.BigChipWin || winAnimationType == WinAnimationType.BigChipAndHighHand)
            {
                this.chiclet.fsm.SendEvent(FSMEvents.BigChipWin);
            }
            if (winAnimationType == WinAnimationType.HighHand || winAnimationType == WinAnimationType.BigChipAndHighHand)
            {
                this.chiclet.fsm.SendEvent(FSMEvents.BigHandWin);
            }
        }

        public void Dispose()
        {
            this.cachedWinAnimations.Clear();
        }
    }
}
