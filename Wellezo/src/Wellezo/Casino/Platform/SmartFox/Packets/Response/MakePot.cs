/*
 * Reads the makePot string response into a list of pot values, exposed through PotList, a
 * read-only, indexable and enumerable view. PotList reads the packet's current list on each
 * access. numberOfPots comes from element 4. ParseData builds one Pot for each element from index
 * 5 up to, but not including, the last two. Each Pot fills its [SPath] value field by reflection,
 * using a parser from SmartFoxParserFactory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class MakePot : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public class PotList : IEnumerable<long>, IEnumerable
        {
            private MakePot packet;

            public long this[int index]
            {
                get
                {
                    // Reads through to the packet, so it sees the list ParseData last built.
                    return this.packet.potList[index].value;
                }
            }
            public PotList(MakePot packet)
            {
                this.packet = packet;
            }

            /// <summary>
            /// An iterator: the packet's list is fetched on the first MoveNext, not when
            /// GetEnumerator is called.
            /// </summary>
            public IEnumerator<long> GetEnumerator()
            {
                foreach (MakePot.Pot pot in this.packet.potList)
                {
                    yield return pot.value;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
        private class Pot
        {
            /// <summary>
            /// Shared by all pots; ContainsKey keeps the first attribute found per field, so later
            /// constructions add nothing.
            /// </summary>
            private static Dictionary<MemberInfo, Attribute> attributeCache;

            [SPath(0)]
            public long value;

            static Pot()
            {
                MakePot.Pot.attributeCache = new Dictionary<MemberInfo, Attribute>();
            }

            public Pot(string[] dataObject, int startingIndex)
            {
                foreach (MemberInfo field in base.GetType().GetFields())
                {
                    object[] customAttributes = field.GetCustomAttributes(false);
                    for (int i = 0; i < customAttributes.Length; i++)
                    {
                        Attribute attribute = customAttributes[i] as Attribute;
                        if (!MakePot.Pot.attributeCache.ContainsKey(field))
                        {
                            MakePot.Pot.attributeCache.Add(field, attribute);
                        }
                    }
                }
                foreach (MemberInfo field in MakePot.Pot.attributeCache.Keys)
                {
                    if (MakePot.Pot.attributeCache[field] is SPath)
                    {
                        SPath sPath = MakePot.Pot.attributeCache[field] as SPath;
                        ISmartFoxParser smartFoxParser;
                        // Without a registered parser for the field's type the field is not
                        // filled, and value stays 0.
                        if (SmartFoxParserFactory.TryGetParserForType(((FieldInfo)field).FieldType, out smartFoxParser))
                        {
                            // Path 0 makes value the element at startingIndex itself.
                            smartFoxParser.ParseAndFillInDestinationObject(startingIndex + sPath.Path, dataObject, field, this);
                        }
                    }
                }
            }
        }
        public const string Command = "makePot";

        public override string commandKey
        {
            get { return Command; }
        }

        private const int PotStartIndex = 5;

        private const int PotEndOffset = 2;

        private MakePot.PotList indexableList;

        private List<MakePot.Pot> potList;

        [SPath(4)]
        public int numberOfPots
        {
            get;
            private set;
        }

        public MakePot()
        {
            // The view is created once and keeps pointing at this packet, so pots returns the same
            // object across parses.
            this.indexableList = new MakePot.PotList(this);
        }

        public MakePot.PotList pots
        {
            get { return this.indexableList; }
        }

        /// <summary>
        /// The pots follow their count; the total of all pots comes last.
        /// </summary>
        protected internal override void ParseData(string[] data)
        {
            this.potList = new List<MakePot.Pot>();
            // Example: 9 elements give pots from indexes 5 and 6, leaving out elements 7 and 8.
            // With 7 or fewer elements no pot is created. numberOfPots is not compared with the
            // count found.
            for (int i = PotStartIndex; i < data.Length - PotEndOffset; i++)
            {
                this.potList.Add(new MakePot.Pot(data, i));
            }
        }
    }
}
