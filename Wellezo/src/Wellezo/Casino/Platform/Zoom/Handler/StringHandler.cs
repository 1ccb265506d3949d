/*
 * Turns a '%'-separated Zoom message into a packet. Element 0 picks the packet type and becomes
 * its commandKey. SPath members are then filled from the same array, starting at index 0, and
 * ParseData receives the whole array.
 */
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.Zoom.Packets.Response;

namespace Wellezo.Casino.Platform.Zoom.Handler 
{
	/// <summary>
	/// Reads 'command%field1%field2%…' messages from the Zoom server; [SPath(n)] names field n.
	/// </summary>
    class StringHandler
	{
	    private ZoomPacketCollection packetCollection;
	    private readonly Dictionary<System.Type, Dictionary<MemberInfo, System.Attribute>> attributeCaches = new Dictionary<System.Type, Dictionary<MemberInfo, System.Attribute>>();

		public StringHandler()
		{
			packetCollection = new ZoomPacketCollection();
			// Only packet types in this assembly can be found by command.
			packetCollection.RegisterPacketInAssembly(Assembly.GetExecutingAssembly());
		}

		public IZoomPacket Process(string rawData)
		{
			string[] data = rawData.Split('%');
			ZoomResponsePacket packet = packetCollection.GetPacketByCommand(data[0]);
			packet.commandKey = data[0];
			Dictionary<MemberInfo, System.Attribute> cache;
			// Each packet type gets its own attribute cache, created under a lock when first seen.
			// This keeps PopulateSPathAttributeData from mixing members of different types.
			lock (attributeCaches)
			{
				if (!attributeCaches.TryGetValue(packet.GetType(), out cache))
				{
					cache = new Dictionary<MemberInfo, System.Attribute>();
					attributeCaches[packet.GetType()] = cache;
				}
			}
			packet.PopulateSPathAttributeData(data, 0, cache);
			packet.ParseData(data);
			return packet;
		}
	}
}
