/*
 * Serializable settings for the three win effects. Each has an enabled flag and a prefab name. The
 * big chip win adds two big blind multiples and a cutoff, and the high hand win adds a best-hand
 * threshold.
 */
using System;
using BestHandType = Wellezo.Poker.HandStrengthMeter.BestHandCalculator.BestHandType;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    [Serializable]
    public class WinAnimationsConfig
    {
        public bool isBigChipWinEnabled;
        public string bigChipWinPrefabName;
        public int bigChipWinHighStakeBigBlindMultiple;
        public int bigChipWinHighStakeCutoff;
        public int bigChipWinLowStakeBigBlindMultiple;

        public bool isHighHandEnabled;
        public string highHandPrefabName;
        public BestHandType highHandThreshold;

        public bool isNormalWinEnabled;
        public string normalWinPrefabName;
    }
}
