/*
 * Holds the packet collection that subclasses look packet types up in, and leaves Process, which
 * turns one raw message into a packet, to each subclass.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Handler
{
	abstract class BaseHandler : ISmartFoxMessageHandler
	{
		protected ISmartFoxPacketCollection packetCollection;

		public abstract ISmartFoxPacket Process(string rawData);

		public bool SetPacketCollection(ISmartFoxPacketCollection packetCollection)
		{
			if (packetCollection == null)
			{
				return false;
			}
			this.packetCollection = packetCollection;
			return true;
		}

		public ISmartFoxPacketCollection GetPacketCollection()
		{
			return this.packetCollection;
		}
	}
}
