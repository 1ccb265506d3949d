/*
 * Describes the allinwar string response, whose Hand type turns a slice of the split message into
 * a seat number followed by hole cards. Hand's constructor first records one attribute per public
 * field in a cache that all hands share. It then fills each [SPath] field at startingIndex plus
 * its Path, using a parser from SmartFoxParserFactory. Finally it reads the remaining elements as
 * rank/suit pairs. The hands list can be assigned only inside AllInWar.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;


namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{

    [SmartFoxPacket]
    public class AllInWar : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "allinwar";

        public override string commandKey
        {
            get { return Command; }
        }

        public class Hand
        {
            /// <summary>
            /// Rebuilt by reflection on every construction, but ContainsKey keeps only the first
            /// attribute found for a field, so later Hand instances add nothing new.
            /// </summary>
            private static Dictionary<MemberInfo, Attribute> attributeCache;
            static Hand()
            {
                AllInWar.Hand.attributeCache = new Dictionary<MemberInfo, Attribute>();
            }

            [SPath(0)]
            public int seatNumber;

            public List<Card> holeCards;

            public Hand(string[] dataObj, int startingIndex)
            {
                foreach (MemberInfo field in base.GetType().GetFields())
                {
                    foreach (object customAttribute in field.GetCustomAttributes(false))
                    {
                        Attribute attribute = customAttribute as Attribute;
                        if (!AllInWar.Hand.attributeCache.ContainsKey(field))
                        {
                            AllInWar.Hand.attributeCache.Add(field, attribute);
                        }
                    }
                }
                int i = 0;
                foreach (MemberInfo field in AllInWar.Hand.attributeCache.Keys)
                {
                    if (AllInWar.Hand.attributeCache[field] is SPath)
                    {
                        SPath sPath = AllInWar.Hand.attributeCache[field] as SPath;
                        ISmartFoxParser smartFoxParser;
                        // A field with a registered parser is filled from startingIndex + Path.
                        // Without one, the element is only tested as a decimal. A non-numeric
                        // element throws an exception listing every data element and i, the count
                        // of [SPath] fields handled before it.
                        if (!SmartFoxParserFactory.TryGetParserForType(((FieldInfo)field).FieldType, out smartFoxParser))
                        {
                            decimal num;
                            if (!decimal.TryParse(dataObj[startingIndex + sPath.Path], out num))
                            {
                                string text = string.Empty;
                                if (dataObj != null)
                                {
                                    foreach (string str in dataObj)
                                    {
                                        text = text + str + ",";
                                    }
                                 }
                                 throw new Exception("No Parser has been registered for type: " + ((FieldInfo)field).FieldType.FullName + ", attempting to parse allinwar packet, data object: " + text + ", player " + i);
                            }
                        }
                        else
                        {
                            smartFoxParser.ParseAndFillInDestinationObject(startingIndex + sPath.Path, dataObj, field, this);
                        }
                        i++;
                    }
                }
                this.holeCards = new List<Card>();
                // i is the number of [SPath] fields, so cards begin right after them, each as a
                // rank then a suit, up to the end of dataObj; a trailing odd element is ignored.
                // Example: startingIndex 2, i 1 and Length 7 give cards from (3,4) and (5,6).
                for (int j = startingIndex + i; j + 1 < dataObj.Length; j = j + 2)
                {
                    this.holeCards.Add(new Card(Convert.ToInt32(dataObj[j]), Convert.ToInt32(dataObj[j + 1])));
                }
                // Highest GetRank first; cards of equal rank keep their packet order because
                // OrderByDescending is stable.
                this.holeCards = this.holeCards.OrderByDescending((Card c) => c.GetRank()).ToList();
            }
        }

        public List<AllInWar.Hand> hands
        {
            get;
            private set;
        }

        public AllInWar()
        {
        }
    }
}
