/*
 * Fills packet members from a split string message by reflection. PopulateSPathAttributeData fills
 * the caller's cache once from GetPathMembers. It then asks the parser factory for a parser
 * matching each cached member's type, and that parser writes the value read at startingIndex plus
 * the path. Each cache holds members of one type only, so callers keep one dictionary per packet
 * type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox
{
    internal static class PathAttributeUtilities
    {
        private const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Fills each [SPath] field or property of obj from dataObj[startingIndex + path].
        /// </summary>
        public static void PopulateSPathAttributeData(this object obj, string[] dataObj, int startingIndex, Dictionary<MemberInfo, Attribute> attributeCache)
        { 
            // The lock lets callers share a cache, and only a call that finds it empty fills it. A
            // type without SPath members leaves it empty, so it rescans on every call.
            lock (attributeCache)
            {
                if (attributeCache.Count == 0)
                {
                    foreach (MemberInfo member in GetPathMembers(obj.GetType()))
                    {
                        object[] attributes = member.GetCustomAttributes(typeof(SPath), true);
                        // Members marked only with XPath or JsonPath get no entry here.
                        if (attributes.Length > 0)
                        {
                            attributeCache[member] = (Attribute)attributes[0];
                        }
                    }
                }
            }
            foreach (KeyValuePair<MemberInfo, Attribute> entry in attributeCache)
            {
                SPath path = entry.Value as SPath;
                ISmartFoxParser parser;
                // Members whose type has no parser are skipped. With startingIndex 0 and SPath(4),
                // the value is read from dataObj[4].
                if (path != null && SmartFoxParserFactory.TryGetParserForType(SmartFoxParserFactory.GetMemberType(entry.Key), out parser))
                {
                    parser.ParseAndFillInDestinationObject(startingIndex + path.Path, dataObj, entry.Key, obj);
                }
            }
        }

        /// <summary>
        /// The fields and writable properties of a type, its bases' included, that carry a path attribute of any kind.
        /// </summary>
        public static List<MemberInfo> GetPathMembers(Type type)
        {
            List<MemberInfo> members = new List<MemberInfo>();
            // DeclaredOnly on each type up the BaseType chain also finds private members of base
            // classes.
            for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                foreach (MemberInfo member in current.GetMembers(MemberFlags | BindingFlags.DeclaredOnly))
                {
                    bool writable = member is FieldInfo || (member is PropertyInfo && ((PropertyInfo)member).GetSetMethod(true) != null);
                    if (writable && (member.IsDefined(typeof(SPath), true) || member.IsDefined(typeof(XPathAttribute), true) || member.IsDefined(typeof(JsonPathAttribute), true)))
                    {
                        members.Add(member);
                    }
                }
            }
            return members;
        }
    }
}
