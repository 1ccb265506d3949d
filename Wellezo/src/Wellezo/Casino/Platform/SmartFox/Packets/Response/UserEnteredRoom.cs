using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UserEnteredRoom : XmlResponseBase, ISmartFoxXmlResponsePacket
	{		
		public const string Command = "uER";

		public override string commandKey
		{
			get { return Command; }
		}

		public override string actionKey
		{
			get { return "sys"; }
		}
		
		[XPath("/msg/body/u/n/text()")]
		public string zid;
		[XPath("/msg/body/u/vars/var[@n='fullname']/text()")]
		public string fullName;
		
		// User ids in the game are the smartfox room ids
		[XPath("/msg/body/u/@i")]
		public int idInRoom;
		[XPath("/msg/body/u/@m")]
		public bool isModerator;
		[XPath("/msg/body/u/@s")]
		public bool indexInRoomIsNegative; // Don't need it really
		[XPath("/msg/body/u/@p")]
		public int indexInRoom; // Make sure this is non-negative
	}
}
