/*
 * Declares the XML response under action "sys" with command key "versionCheckOK"; it declares no
 * data fields of its own.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class VersionCheckOK : XmlResponseBase, ISmartFoxXmlResponsePacket
	{
		public const string Command = "versionCheckOK";

		public override string commandKey
		{
			get { return Command; }
		}

		public override string actionKey
		{
			get { return "sys"; }
		}
	}
}
