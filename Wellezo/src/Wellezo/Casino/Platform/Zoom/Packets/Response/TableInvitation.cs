/*
 * Declares the Zoom "ichat" response, with snUid and message mapped from fields 2 and 3;
 * TableInviteMessage holds "tableInvitation", separate from the command key.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.Zoom.Packets.Response
{
	[ZoomPacketAttribute]
	public class TableInvitation : ZoomResponsePacket, IZoomPacket
	{
		public const string TableInviteMessage = "tableInvitation";
		public const string Command = "ichat";

		[SPath(2)]
		public string snUid;   // Format is FacebookIDs joined by a _. i.e. tour_12345678_23456789_34567890_45678901_56789012_67890123_78901234
		[SPath(3)]
		public string message; 		
	}
}
