using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacketAttribute]
	public class UserInfo : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "userInfo";
		
		[SPath(4)]
		private SmartFoxDataObject Data;
	}
}
