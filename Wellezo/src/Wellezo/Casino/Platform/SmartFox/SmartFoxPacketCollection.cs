/*
 * Scans an assembly by reflection for concrete ISmartFoxPacket types that carry [SmartFoxPacket]
 * and have a parameterless constructor. It creates one throwaway instance of each to read its keys
 * and maps "action-command" to the type. A lookup by that key returns either a fresh instance or
 * the type's path-attributed members. Those members are computed once per type and cached under a
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// The [SmartFoxPacket] response types of an assembly, found by "{actionKey}-{commandKey}",
    /// with the path attributes of their members.
    /// </summary>
    internal class SmartFoxPacketCollection : ISmartFoxPacketCollection
    {
        /// <summary>
        /// Lookup key layout: actionKey "x" with commandKey "y" gives "x-y"; a null actionKey
        /// formats as empty, giving "-y".
        /// </summary>
        private const string KeyFormat = "{0}-{1}";

        private readonly Dictionary<string, Type> packetTypes = new Dictionary<string, Type>();
        private readonly Dictionary<Type, Dictionary<MemberInfo, object>> packetFields = new Dictionary<Type, Dictionary<MemberInfo, object>>();

        public void RegisterPacketInAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                // Abstract types cannot be instantiated, and Activator.CreateInstance below needs
                // the parameterless constructor; the attribute check ignores inherited attributes.
                if (type.IsAbstract || !type.IsDefined(typeof(SmartFoxPacketAttribute), false) || !typeof(ISmartFoxPacket).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }
                ISmartFoxPacket packet = (ISmartFoxPacket)Activator.CreateInstance(type);
                // Types whose commandKey is null are skipped. A later type with the same key
                // replaces the earlier one without an error.
                if (packet.commandKey != null)
                {
                    this.packetTypes[string.Format(KeyFormat, packet.actionKey, packet.commandKey)] = type;
                }
            }
        }

        public ISmartFoxPacket GetPacketByAction(string action)
        {
            Type type;
            // An unknown key returns null, and each hit creates a new instance.
            return this.packetTypes.TryGetValue(action, out type) ? (ISmartFoxPacket)Activator.CreateInstance(type) : null;
        }

        public Dictionary<MemberInfo, object> GetPacketFieldsByAction(string type)
        {
            Type packetType;
            // The parameter is the "action-command" key, not a type name.
            return this.packetTypes.TryGetValue(type, out packetType) ? this.GetPacketFields(packetType) : null;
        }

        /// <summary>
        /// Each member of the type that carries a path attribute, with that attribute.
        /// </summary>
        public Dictionary<MemberInfo, object> GetPacketFields(Type packetType)
        {
            lock (this.packetFields)
            {
                Dictionary<MemberInfo, object> fields;
                if (!this.packetFields.TryGetValue(packetType, out fields))
                {
                    fields = new Dictionary<MemberInfo, object>();
                    foreach (MemberInfo member in PathAttributeUtilities.GetPathMembers(packetType))
                    {
                        foreach (object attribute in member.GetCustomAttributes(true))
                        {
                            // If a member carries more than one matching attribute, the last one
                            // enumerated is kept.
                            if (attribute is PacketParsing.SPath || attribute is XPathAttribute || attribute is JsonPathAttribute)
                            {
                                fields[member] = attribute;
                            }
                        }
                    }
                    this.packetFields[packetType] = fields;
                }
                return fields;
            }
        }
    }
}
