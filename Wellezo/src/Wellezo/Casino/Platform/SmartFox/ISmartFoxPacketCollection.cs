using System;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Packet collections are a way to know what packets of data you support by "action" and what there fields
    /// are. Since Actions just allow values to be defined on a switch statement, you can define your field
    /// mapping to a XE class.
    /// </summary>
    internal interface ISmartFoxPacketCollection
    {
        /// <summary>
        /// Returns an ISmartFoxPacket object for the Action.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        ISmartFoxPacket GetPacketByAction(string action);

        /// <summary>
        /// Returns a collection of metadata for your type.
        /// </summary>
        /// <param name="type">the key you are looking for metadata on</param>
        /// <returns>dictionary of MemberInfo to fieldtype objects</returns>
        Dictionary<MemberInfo, object> GetPacketFieldsByAction(string type);

        /// <summary>
        /// Returns the metadata for any packet type, registered or not.
        /// </summary>
        Dictionary<MemberInfo, object> GetPacketFields(Type packetType);

        /// <summary>
        /// Registers every [SmartFoxPacket] type of the assembly by its action and command keys.
        /// </summary>
        void RegisterPacketInAssembly(Assembly assembly);
    }
}
