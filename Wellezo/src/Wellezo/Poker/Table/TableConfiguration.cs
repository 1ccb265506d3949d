/*
 * Holds the settings of one poker table, such as game type, blinds, buy-in limits, tournament fee,
 * seat count, turn timer and per-player join data. Callers only read the properties: every setter
 * is private, and the constructor fills them from the table data's room entries. The small-blind,
 * big-blind and minimum buy-in setters share a check on the Smartfox preload state. While it is
 * on, they keep the old value and register BlindsChangeHandler, which later writes all three
 * together and then unsubscribes.
 */
using System.Collections.Generic;

using Wellezo.Casino;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility;

using Wellezo.Poker.Player;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.Table
{
    public class TableConfiguration
    {
        public const int MinBuyInBlindMultiplier = 10;
        public const int DefaultTimeLimitPerTurnSeconds = 15;
        public const int FastTimeLimitPerTurnSeconds = 10;

        /// <summary>
        /// The table data entry with the buy-in to sit down with on joining.
        /// </summary>
        public const string BuyInAmountKey = "buyInAmount";

        public enum GameType
        {
            Lobby,
            Challenge,
            Tournament,
            Jump
        }
        private GameType gameTypeValue;

        public GameType gameType {
            private set
            {
                gameTypeValue = value;
            }
            get
            {
                return gameTypeValue;
            }
        }

        private long smallBlindValue;
        public long smallBlind {
            private set
            {
                // While PlayerAction state is being preloaded, the incoming value is dropped here.
                // The blinds arrive later through BlindsChangeHandler, when the
                // EnqueuePreloadedSmartfoxState_BlindsChange event is raised.
                if (SmartfoxConnectionManager.Instance.ShouldCheckPreload(SmartfoxPreloadableCommand.PlayerAction))
                {
                    CasinoApp.Instance.EventManager.AddListener("EnqueuePreloadedSmartfoxState_BlindsChange", this.BlindsChangeHandler);
                    return;
                }
                smallBlindValue = value;
            }
            get
            {
                return smallBlindValue;
            }
        }

        private long bigBlindValue;
        public long bigBlind {
            private set
            {
                if (SmartfoxConnectionManager.Instance.ShouldCheckPreload(SmartfoxPreloadableCommand.PlayerAction))
                {
                    CasinoApp.Instance.EventManager.AddListener("EnqueuePreloadedSmartfoxState_BlindsChange", this.BlindsChangeHandler);
                    return;
                }
                bigBlindValue = value;
            }
            get
            {
                return bigBlindValue;
            }
        }

        private long requestedSmallBlindValue;
        public long requestedSmallBlind {
            private set
            {
                requestedSmallBlindValue = value;
            }
            get
            {
                return requestedSmallBlindValue;
            }
        }

        private long requestedBigBlindValue;
        public long requestedBigBlind {
            private set
            {
                requestedBigBlindValue = value;
            }
            get
            {
                return requestedBigBlindValue;
            }
        }

        private long minimumBuyInValue;
        public long minimumBuyIn {
            private set
            {
                // Same preload check as the blinds. While it holds, the minimum buy-in is written
                // by BlindsChangeHandler from internalMinimumBuyIn rather than from this value.
                if (SmartfoxConnectionManager.Instance.ShouldCheckPreload(SmartfoxPreloadableCommand.PlayerAction))
                {
                    CasinoApp.Instance.EventManager.AddListener("EnqueuePreloadedSmartfoxState_BlindsChange", this.BlindsChangeHandler);
                    return;
                }
                minimumBuyInValue = value;
            }
            get
            {
                return minimumBuyInValue;
            }
        }

        private long maximumBuyInValue;
        public long maximumBuyIn {
            private set
            {
                maximumBuyInValue = value;
            }
            get
            {
                return maximumBuyInValue;
            }
        }

        private int tournamentFeeValue;
        /// <summary>
        /// The fee is kept in an int field: the setter casts the long down and the getter widens it
        /// back to long.
        /// </summary>
        public long tournamentFee {
            private set
            {
                tournamentFeeValue = (int)value;
            }
            get
            {
                return tournamentFeeValue;
            }
        }

        private int numberOfSeatsValue;
        public int numberOfSeats {
            private set
            {
                numberOfSeatsValue = value;
            }
            get
            {
                return numberOfSeatsValue;
            }
        }

        private bool isFastTable;
        /// <summary>
        /// Only a fast-table flag is stored, so the property can read back just 10 or 15. Setting
        /// 10 reads back 10, while setting 15, 20 or 0 all read back 15.
        /// </summary>
        public int timeLimitPerTurn {
            private set
            {
                isFastTable = (value == FastTimeLimitPerTurnSeconds);
            }
            get
            {
                return isFastTable ? FastTimeLimitPerTurnSeconds : DefaultTimeLimitPerTurnSeconds;
            }
        }

        private bool shouldBuyInOnJoinValue;
        public bool shouldBuyInOnJoin {
            private set
            {
                shouldBuyInOnJoinValue = value;
            }
            get
            {
                return shouldBuyInOnJoinValue;
            }
        }

        private int mustPostToPlayValue;
        /// <summary>
        /// Backed by an int holding 1 or 0, and the getter treats any non-zero value as true.
        /// </summary>
        public bool mustPostToPlay {
            private set
            {
                mustPostToPlayValue = value ? 1 : 0;
            }
            get
            {
                return mustPostToPlayValue != 0;
            }
        }

        /// <summary>
        /// Source of the minimum buy-in that BlindsChangeHandler applies after a deferred blinds
        /// change.
        /// </summary>
        private long internalMinimumBuyIn;

        public int shootoutRound {
            private set;
            get;
        }

        private ServerInformation.ServerType tableServerTypeValue;
        public ServerInformation.ServerType tableServerType {
            private set
            {
                tableServerTypeValue = value;
            }
            get
            {
                return tableServerTypeValue;
            }
        }

        public bool rakeEnabled;

        /// <summary>A Jump table: a player who folds moves on to another table.</summary>
        public bool isZoom { get { return gameType == GameType.Jump; } }

        /// <summary>The game type's name, as tracking names it.</summary>
        public string gameName { get { return gameType.ToString().ToLowerInvariant(); } }

        private Dictionary<string, UserJoinData> playerZidToJoinDataValue;

        public Dictionary<string, UserJoinData> playerZidToJoinData {
            private set
            {
                playerZidToJoinDataValue = value;
            }
            get
            {
                return playerZidToJoinDataValue;
            }
        }

        /// <summary>
        /// RoomType is read with -1 as the default argument. The number is
        /// cast through TableType into GameType, so both enums must keep the same numeric values
        /// (Lobby 0, Challenge 1, Tournament 2, Jump 3). The value -1 matches no named GameType.
        /// </summary>
        public TableConfiguration(CheckableDictionary data)
        {
            gameTypeValue = (GameType)((TableType)data.GetValue("RoomType", -1));
            smallBlind = System.Convert.ToInt64(data.GetValue<object>("smallBlind", 0L));
            bigBlind = System.Convert.ToInt64(data.GetValue<object>("bigBlind", 0L));
            internalMinimumBuyIn = bigBlind * MinBuyInBlindMultiplier;
            minimumBuyIn = internalMinimumBuyIn;
            maximumBuyIn = System.Convert.ToInt64(data.GetValue<object>("maxBuyin", 0L));
            numberOfSeats = System.Convert.ToInt32(data.GetValue<object>("maxPlayers", 0));
            timeLimitPerTurn = System.Convert.ToInt32(data.GetValue<object>("turnTimeout", DefaultTimeLimitPerTurnSeconds));
            shouldBuyInOnJoin = data.ContainsKey(BuyInAmountKey);
            playerZidToJoinData = new Dictionary<string, UserJoinData>();
        }

        /// <summary>
        /// Applies a deferred blinds change by writing the backing fields directly, which skips the
        /// preload-checked setters so the handler cannot register itself again. It then removes
        /// itself, so each registration takes effect for one event only.
        /// </summary>
        private void BlindsChangeHandler(long newSmallBlind, long newBigBlind)
        {
            smallBlindValue = newSmallBlind;
            bigBlindValue = newBigBlind;
            minimumBuyInValue = this.internalMinimumBuyIn;
            CasinoApp.Instance.EventManager.RemoveListener("EnqueuePreloadedSmartfoxState_BlindsChange", this.BlindsChangeHandler);
        }
    }
}
