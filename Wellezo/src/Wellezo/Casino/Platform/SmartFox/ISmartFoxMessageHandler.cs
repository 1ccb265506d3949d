using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Interface for a smartfox message handler.
    /// This is the interface which all element parsers are expected to implement.
    /// </summary>
	internal interface ISmartFoxMessageHandler
	{
        /// <summary>
        /// Processes the element and returns a Message object here.
        /// </summary>        
		ISmartFoxPacket Process(string rawData);

        /// <summary>
        /// Registers a packet collection with this handler.
        /// </summary>
		bool SetPacketCollection(ISmartFoxPacketCollection packetCollection);

        ISmartFoxPacketCollection GetPacketCollection();
	}
}
