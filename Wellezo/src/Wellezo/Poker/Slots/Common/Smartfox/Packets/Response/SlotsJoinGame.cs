/*
 * Holds the server's reply to a join request, registered for the "CasinoSlotsJoinGame" command: a
 * game id, a machine name and a smart bet. The setters are private, so the values are fixed once
 * the packet is filled.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Slots.Common.Smartfox.Packets.Response
{
    [SmartFoxPacket]
    public class SlotsJoinGame : SlotsResponseBase
    {
        public const string Command = "CasinoSlotsJoinGame";

        private int _smartBet;
        private string _gameId;
        private string _currentMachine;

        public SlotsJoinGame()
        {
            
        }

        public override string commandKey
        {
            get { return Command; }
        }

        /// <summary>
        /// smartBet is an int here, while the session's join callback takes a long, so the value
        /// widens without loss.
        /// </summary>
        [JsonPath("smartBet")]
        public int smartBet
        {
            get { return _smartBet; }
            private set { _smartBet = value; }
        }
        
        [JsonPath("gameId")]
        public string gameId
        {
            get { return _gameId; }
            private set { _gameId = value; }
        }

        [JsonPath("currentMachine")]
        public string currentMachine
        {
            get { return _currentMachine; }
            private set { _currentMachine = value; }
        }
    }
}
