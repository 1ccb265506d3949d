/*
 * Describes a room found by the findRoom XML extension response. SetDataObject copies entries of a
 * SmartFoxDataObject into this class's public properties by reflection, matching each entry key to
 * a property name. List entries become the prize distribution array, with each entry capped at
 * MaxPrize. Bool properties go through SmartFoxDataObject.ToBool, and the rest are converted with
 * Convert.ChangeType in invariant culture. Properties with no matching entry keep their previous
 * or default values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class FindRoom : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public const string Command = "findRoom";

        public override string commandKey
        {
            get { return Command; }
        }

        /// <summary>
        /// Upper bound for each prize entry: 150 becomes 100, and 40 stays 40.
        /// </summary>
        private const float MaxPrize = 100f;

        private const int ExpectedDataLength = 23;

        public string roomName
        {
            get;
            private set;
        }

        public int roomIdToJoin
        {
            get;
            private set;
        }

        public int userCount
        {
            get;
            private set;
        }

        public int maximumUserCount
        {
            get;
            private set;
        }

        public int numberOfPlayers
        {
            get;
            private set;
        }

        public long smallBlind
        {
            get;
            private set;
        }

        public long bigBlind
        {
            get;
            private set;
        }

        public string gameType
        {
            get;
            private set;
        }

        public long entryFee
        {
            get;
            private set;
        }

        public long hostFee
        {
            get;
            private set;
        }

        public long maximumBuyIn
        {
            get;
            private set;
        }

        public int maximumPlayers
        {
            get;
            private set;
        }

        public float[] prizeDistribution
        {
            get;
            private set;
        }

        public bool isRunningTournamentTable
        {
            get;
            private set;
        }

        public bool isPublic
        {
            get;
            private set;
        }

        public string roomGroup
        {
            get;
            private set;
        }

        public bool hasGameStarted
        {
            get;
            private set;
        }
        public long minimumBuyIn
        {
            get;
            private set;
        }

        public int roomTypeId
        {
            get;
            private set;
        }

        /// <summary>
        /// Fills each property from the data object's entry of the same name; the prize
        /// distribution comes as a list of percentages of at most MaxPrize.
        /// </summary>
        public bool SetDataObject(SmartFoxDataObject data)
        {
            // The raw object is stored in the inherited dataObject member before any property is
            // filled.
            this.dataObject = data;
            // Only public instance properties declared on FindRoom itself are visited, including
            // its commandKey override but no inherited ones.
            foreach (PropertyInfo property in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                object value;
                // A property whose name has no entry is skipped and left unchanged.
                if (!data.Children.TryGetValue(property.Name, out value))
                {
                    continue;
                }
                // Any list-valued entry is read as prize percentages and stored as a float array.
                SmartFoxDataList list = value as SmartFoxDataList;
                if (list != null)
                {
                    List<float> prizes = new List<float>();
                    foreach (SmartFoxDataObject prize in list)
                    {
                        // Each item's Value is parsed in invariant culture, so "12.5" reads as
                        // 12.5 under any locale, and then capped, so 120 becomes 100.
                        prizes.Add(Math.Min(MaxPrize, Convert.ToSingle(prize.Value, CultureInfo.InvariantCulture)));
                    }
                    property.SetValue(this, prizes.ToArray(), null);
                }
                else if (property.PropertyType == typeof(bool))
                {
                    // Bool properties use SmartFoxDataObject.ToBool instead of ChangeType, so its
                    // conversion rules decide the value.
                    property.SetValue(this, SmartFoxDataObject.ToBool(value), null);
                }
                else
                {
                    // ChangeType converts with invariant culture, so "25" becomes 25 for a long
                    // property. A value that cannot convert throws and ends the loop, leaving the
                    // properties already set in place.
                    property.SetValue(this, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }
            // Returns true whenever the loop finishes; conversion failures come out as exceptions,
            // not as false.
            return true;
        }
    }
}
