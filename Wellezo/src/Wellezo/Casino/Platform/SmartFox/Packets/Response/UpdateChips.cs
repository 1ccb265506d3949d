/*
 * Parses the string-format "updateChips" response into a list of per-seat chip updates. ParseData
 * walks the split message from index 4 in blocks of three fields. Each block becomes a
 * PlayerChipUpdate, whose fields are filled from SPath offsets counted from the start of that
 * block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UpdateChips : StringXtResponseBase, ISmartFoxStringResponsePacket
    {	
		public const string Command = "updateChips";

		public override string commandKey
		{
			get { return Command; }
		}

        private const int PlayersStartingIndex = 4;
        private const int PlayerBlockMinimumLength = 3; // seatnumber, chipcount, points

		public List<PlayerChipUpdate> PlayerChipUpdates
        {
            private set;
            get;
        }

        protected internal override void ParseData(string[] data)
        {
            this.PlayerChipUpdates = new List<PlayerChipUpdate>();
            // Stops when a full block no longer fits or the first field of a block is empty. For
            // example, with 11 fields, blocks start at 4 and 7, and i = 10 ends the loop because
            // 10 + 3 > 11.
            for (int i = PlayersStartingIndex; i + PlayerBlockMinimumLength <= data.Length && data[i].Length > 0; i += PlayerBlockMinimumLength)
            {
                this.PlayerChipUpdates.Add(new PlayerChipUpdate(data, i));
            }
        }

        public class PlayerChipUpdate
        {
            public const int DefaultSeatNumber = -1;
            public const long DefaultChipCount = 0;
            public const int DefaultPoints = 0;

            [SPath(0)]
            public int seatNumber;
            [SPath(1)]
            public long chipCount;
            [SPath(2)]
            public int points;

            /// <summary>
            /// One cache shared by every PlayerChipUpdate and passed to PopulateSPathAttributeData
            /// on each construction.
            /// </summary>
            private static Dictionary<MemberInfo, Attribute> attributeCache = new Dictionary<MemberInfo, Attribute>();
            
            public PlayerChipUpdate(string[] dataObj, int startingIndex)
            {
                this.PopulateSPathAttributeData(dataObj, startingIndex, attributeCache);
            }
		}
    }
}
