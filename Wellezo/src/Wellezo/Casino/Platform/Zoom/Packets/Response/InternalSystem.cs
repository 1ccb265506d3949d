/*
 * Declares the Zoom "isys" response, which exposes field 1 of the message unparsed as rawData.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.Zoom.Packets.Response
{
	[ZoomPacketAttribute]
	public class InternalSystem : ZoomResponsePacket, IZoomPacket
	{
		public const string Command = "isys";

		[SPath(1)]
		public string rawData;
	}
}
