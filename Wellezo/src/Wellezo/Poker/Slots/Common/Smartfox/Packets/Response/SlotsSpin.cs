/*
 * Holds the server's result for one spin, registered for the "CasinoSlotsSpin" command. It carries
 * the game id and bet, one SlotsReel per reel, the total payout with its win state, the spin mode
 * with the bonus spins left, and the itemised payout entries. SlotMachineModel keeps this object
 * as spinResponse. In UpdateSpinMode it copies mode and spinsLeft into its own state and passes
 * bet to the bet model. All setters are private, so the values cannot change once the packet is
 * filled.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Slots.Common.Smartfox.Packets.Response
{
    [SmartFoxPacket]
    public class SlotsSpin : SlotsResponseBase
    {
        public const string LogChannel = "SlotsDebug";
        public const string Command = "CasinoSlotsSpin";

        private string _gameId;
        private long _bet;
        private List<SlotsReel> _reels;
        private long _payout;
        private string _winState;
        private string _mode;
        private long _spinsLeft;
        private List<SlotsSpinPayoutEntry> _payoutEntries;

        public SlotsSpin()
        {

        }

        public override string commandKey
        {
            get { return Command; }
        }

        [JsonPath("gameId")]
        public string gameId
        {
            get { return _gameId; }
            private set { _gameId = value; }
        }

        [JsonPath("bet")]
        public long bet
        {
            get { return _bet; }
            private set { _bet = value; }
        }

        /// <summary>
        /// Each element carries one reel's position and lock flag.
        /// </summary>
        public List<SlotsReel> reels
        {
            get { return _reels; }
            private set { _reels = value; }
        }

        [JsonPath("payout")]
        public long payout
        {
            get { return _payout; }
            private set { _payout = value; }
        }

        [JsonPath("winState")]
        public string winState
        {
            get { return _winState; }
            private set { _winState = value; }
        }

        [JsonPath("mode")]
        public string mode
        {
            get { return _mode; }
            private set { _mode = value; }
        }

        /// <summary>
        /// Becomes the model's bonusSpinsLeft each time UpdateSpinMode runs.
        /// </summary>
        [JsonPath("spinsLeft")]
        public long spinsLeft
        {
            get { return _spinsLeft; }
            private set { _spinsLeft = value; }
        }

        /// <summary>
        /// Itemised wins, each holding its own amount and, when the server sends them, the match
        /// details.
        /// </summary>
        public List<SlotsSpinPayoutEntry> payoutEntries
        {
            get { return _payoutEntries; }
            private set { _payoutEntries = value; }
        }

        /// <summary>
        /// Each reel's data object, filled into a SlotsReel in the server's order.
        /// </summary>
        [JsonPath("reels")]
        private SmartFoxDataList reelsData
        {
            set
            {
                reels = new List<SlotsReel>();
                foreach (SmartFoxDataObject reelData in value)
                {
                    SlotsReel reel = new SlotsReel();
                    reel.Populate(reelData);
                    reels.Add(reel);
                }
            }
        }

        /// <summary>
        /// Each payout entry's data object, filled into a SlotsSpinPayoutEntry in the server's order.
        /// </summary>
        [JsonPath("payoutEntries")]
        private SmartFoxDataList payoutEntriesData
        {
            set
            {
                payoutEntries = new List<SlotsSpinPayoutEntry>();
                foreach (SmartFoxDataObject entryData in value)
                {
                    SlotsSpinPayoutEntry entry = new SlotsSpinPayoutEntry();
                    entry.Populate(entryData, bet);
                    payoutEntries.Add(entry);
                }
            }
        }
    }
}
