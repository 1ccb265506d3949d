/*
 * Reads the joinOK system XML message. Each [XPath] field is bound to an attribute or to the text
 * of a named var element under /msg/body/vars, while the user list is first kept as raw XML nodes.
 * ParseUserList hands those nodes and the internalUsersInRoom list to TryParseXml, and drops the
 * raw nodes once that call reports success. RoomUser is the shape of one entry in that list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Wellezo.Casino.Platform.Parsing.Xml;
using Wellezo.Casino.Platform.PacketParsing;
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class JoinOk : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public class RoomUser
        {
            public string userId;

            public bool isModerator;

            public bool playerIndexIsNegative;

            public int playerIndex;

            public string zid;

            public string fullName;
        }

        public const string Command = "joinOK";

        public override string commandKey
        {
            get { return Command; }
        }

        public override string actionKey
        {
            get { return "sys"; }
        }

        private const int ZidNodeIndex = 0;

        private const int VariablesNodeIndex = 1;

        private const int FullNameNodeIndex = 0;

        /// <summary>
        /// Taken from the r attribute of the body element and stored as an int.
        /// </summary>
        [XPath("/msg/body/@r")]
        public int roomId;

        [XPath("/msg/body/vars/var[@n='statsUrl']/text()")]
        public string statsUrl;

        [XPath("/msg/body/vars/var[@n='adapterUrl']/text()")]
        public string adapterUrl;

        [XPath("/msg/body/vars/var[@n='serverName']/text()")]
        public string serverName;

        [XPath("/msg/body/vars/var[@n='achievementUrl']/text()")]
        public string achievementUrl;

        [XPath("/msg/body/vars/var[@n='eventStatsUrl']/text()")]
        public string eventStatsUrl;

        [XPath("/msg/body/vars/var[@n='maxBuyin']/text()")]
        public long maxBuyIn;

        [XPath("/msg/body/vars/var[@n='maxPlayers']/text()")]
        public int maxPlayers;

        [XPath("/msg/body/vars/var[@n='gameType']/text()")]
        public string gameType;

        [XPath("/msg/body/vars/var[@n='turnTimeout']/text()")]
        public int turnTimeout;

        [XPath("/msg/body/vars/var[@n='sitsFilled']/text()")]
        public int seatsFilled;

        [XPath("/msg/body/vars/var[@n='bigBlind']/text()")]
        public int bigBlind;

        [XPath("/msg/body/vars/var[@n='numberOfPlayers']/text()")]
        public int numberOfPlayers;

        [XPath("/msg/body/vars/var[@n='tableType']/text()")]
        public string tableType;

        [XPath("/msg/body/vars/var[@n='smallBlind']/text()")]
        public int smallBlind;

        /// <summary>
        /// [NonSerialized] keeps this raw node list out of runtime serialization of the packet;
        /// ParseUserList sets it to null after a successful parse.
        /// </summary>
        [XPath("/msg/body/uLs/u"), NonSerialized]
        public XmlNodeList rawUserList;

        /// <summary>
        /// Declared nullable, like entryFee, hostFee and round, so these can hold no value, whereas
        /// the plain int and long fields default to 0.
        /// </summary>
        [XPath("/msg/body/vars/var[@n='blindPattern']/text()")]
        public int? blindPattern;

        [XPath("/msg/body/vars/var[@n='entryFee']/text()")]
        public long? entryFee;

        [XPath("/msg/body/vars/var[@n='hostFee']/text()")]
        public int? hostFee;

        [XPath("/msg/body/vars/var[@n='prizes']/text()")]
        public string prizes;

        [XPath("/msg/body/vars/var[@n='round']/text()")]
        public int? round;

        private List<JoinOk.RoomUser> internalUsersInRoom;

        private void ParseUserList()
        {
            // On failure the raw nodes are kept, so a later call can try again.
            if (this.TryParseXml(this.rawUserList, this.internalUsersInRoom))
            {
                this.rawUserList = null;
            }
        }
    }
}
