/*
 * Holds shootout settings as two value-type parts: the user's round and play status, copied from a
 * ShootoutUserState, and global win, entry and per-round amounts for five places over three
 * rounds.
 */
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Shootout
{
    public class ShootoutConfig
    {
        public struct UserConfig
        {
            public readonly int currentRound;
            public readonly bool isCurrentlyPlaying;

            /// <summary>
            /// Both values are copied once here; readonly keeps them fixed, so later changes to
            /// userState don't show.
            /// </summary>
            public UserConfig(ShootoutUserState userState)
            {
                this.currentRound = userState.currentRound;
                this.isCurrentlyPlaying = userState.isCurrentlyPlaying;
            }
        }


        public struct GlobalConfig
        {
            public const int DefaultAmount = 0;
            public int shootoutWinAmount;
            public int shootoutEntryAmount;

            public int round1FirstAmount;
            public int round2FirstAmount;
            public int round3FirstAmount;

            public int round1SecondAmount;
            public int round2SecondAmount;
            public int round3SecondAmount;

            public int round1ThirdAmount;
            public int round2ThirdAmount;
            public int round3ThirdAmount;

            public int round1FourthAmount;
            public int round2FourthAmount;
            public int round3FourthAmount;

            public int round1FifthAmount;
            public int round2FifthAmount;
            public int round3FifthAmount;
        }

        /// <summary>
        /// As a mutable struct, edits made through a copied local don't reach this field; assign
        /// the struct back.
        /// </summary>
        public GlobalConfig globalConfig;
        public UserConfig userConfig;
    }
}
