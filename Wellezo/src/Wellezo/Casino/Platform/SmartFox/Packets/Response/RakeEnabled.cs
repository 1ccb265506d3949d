/*
 * Answers "rakeEnabled" with one private data object taken from string index 4 through its SPath
 * attribute; no values are copied out of it.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class RakeEnabled : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "rakeEnabled";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		private SmartFoxDataObject data;
	}
}
