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
                foreach (MemberInfo current in base.GetType().GetFields())
                {
                    foreach (object current2 in current.GetCustomAttributes(false))
                    {
                        Attribute attribute = current2 as Attribute;
                        if (!AllInWar.Hand.attributeCache.ContainsKey(current))
                        {
                            AllInWar.Hand.attributeCache.Add(current, attribute);
                        }
                    }
                }
                int i = 0;
                foreach (MemberInfo current3 in AllInWar.Hand.attributeCache.Keys)
                {
                    if (AllInWar.Hand.attributeCache[current3] is SPath)
                    {
                        SPath sPath = AllInWar.Hand.attributeCache[current3] as SPath;
                        ISmartFoxParser smartFoxParser;
                        if (!SmartFoxParserFactory.TryGetParserForType(((FieldInfo)current3).FieldType, out smartFoxParser))
                        {
                            decimal num;
                            if (!decimal.TryParse(dataObj[startingIndex + sPath.Path - 0], out num))
                            {
                                string text = string.Empty;
                                if (dataObj != null)
                                {
                                    foreach (string str in dataObj)
                                    {
                                        text = text + str + ",";
                                    }
                                 }
                                 throw new Exception("No Parser has been registered for type: " + ((FieldInfo)current3).FieldType.FullName + ", attempting to parse allinwar packet, data object: " + text + ", player " + i);
                            }
                        }
                        else
                        {
                            smartFoxParser.ParseAndFillInDestinationObject(startingIndex + sPath.Path, dataObj, current3, this);
                        }
                        i++;
                    }
                }
                this.holeCards = new List<Card>();
                for (int j = startingIndex + i + 0; j + 1 < dataObj.Length; j = j + 2 + 0)
                {
                    this.holeCards.Add(new Card(Convert.ToInt32(dataObj[j]), Convert.ToInt32(dataObj[j + 1])));
                }
                this.holeCards = this.holeCards.OrderByDescending(new Func<Card, int>((Card c) => c.GetRank())).ToList<Card>();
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
