using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UserGone : XmlResponseBase, ISmartFoxXmlResponsePacket
    {		
		public const string Command = "userGone";

		public override string commandKey
		{
			get { return Command; }
		}

		public override string actionKey
		{
			get { return "sys"; }
		}
		
		// This is the player ID and not the server zid in smartfox
		[XPath("/msg/body/user/@id")]
		public int userRoomId;
	}
}
