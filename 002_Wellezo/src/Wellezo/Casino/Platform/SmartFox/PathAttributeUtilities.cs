using System;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox
{
    internal static class PathAttributeUtilities
    {
        public static void PopulateSPathAttributeData(this object obj, string[] dataObj, int startingIndex, Dictionary<MemberInfo, Attribute> attributeCache)
        { 
        }
    }
}
