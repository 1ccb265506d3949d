/*
 * Reads the initTourney string response. Element 4 is a status string, and hasTournamentStarted is
 * true only when it equals "play". SeatedPlayers can be assigned only inside this class.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class InitiateTournament : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "initTourney";

        public override string commandKey
        {
            get { return Command; }
        }

        private const int ParseStartIndex = 5;

        private const int PlayerBlockMinimumLength = 23;

        private const int PlayerBlockOptionalLength = 24;

        private const string TournamentHasStartedString = "play";

        [SPath(4)]
        public string internalHasTournamentStarted;

        /// <summary>Whether the tournament has started ("play").</summary>
        public bool hasTournamentStarted
        {
            // Ordinal, case-sensitive comparison: "Play", an empty string or null all give false.
            get { return this.internalHasTournamentStarted == TournamentHasStartedString; }
        }

        public List<SitStructure.SeatedPlayer> SeatedPlayers
        {
            get;
            private set;
        }
    }
}
