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
        }

        public void PlayWinAnimation(WinAnimationType winAnimationType)
        {
        }

        public void Dispose()
        {
        }
    }
}
