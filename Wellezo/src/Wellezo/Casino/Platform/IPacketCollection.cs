using System;
using Wellezo.Casino.Platform;

namespace Wellezo.Casino.Platform
{
    /// <summary>
    /// Packets are dynamically generated containers that wrap xml or json responses into easy to
    /// get at container objects. Basically all strings sent from the server can generate strongly
    /// typed packet structures that let you get at the data directly with fields.
    /// 
    /// In C++ Land This is done through a lot of macro magic.
    /// 
    /// In Unity C# Land it should be done through a file that is 
    /// statically defined at compiletime with a dynamic code generator.
    /// 
    /// this interface was cut down to a simpler version from the existing PACKET_COLLECTION INTERFACE
    /// </summary>
    public interface IPacketCollection
    {
        /// <summary>
        /// Initializes the data in the packet using the json blob
        /// </summary>
        /// <param name="jsonBlob">The json data is parsed from</param>
        void InitFromJson(string jsonBlob);

        /// <summary>
        /// Creates a data string for packets that need to send data
        /// </summary>
        /// <returns>the packet serialized as a string.</returns>
        string GeneratePacketJson();
    }

    /// <summary>
    /// Internal packet types
    /// </summary>
    public enum PacketType
    {
        Xml = 0,
        String,
        Json
    }
}
