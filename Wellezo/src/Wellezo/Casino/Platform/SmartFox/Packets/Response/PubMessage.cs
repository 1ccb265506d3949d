/*
 * Maps a "pubMsg" response of the "sys" action, filling the sender's user id attribute and the
 * text of the txt element from the XPath expressions on its fields.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class PubMessage : XmlResponseBase, ISmartFoxXmlResponsePacket
	{
		public const string Command = "pubMsg";

		public override string commandKey
		{
			get { return Command; }
		}

		public override string actionKey
		{
			get { return "sys"; }
		}

		[XPath("/msg/body/user/@id")]
		public string userId;

		[XPath("/msg/body/txt/text()")]
		public string message;
	}
}
