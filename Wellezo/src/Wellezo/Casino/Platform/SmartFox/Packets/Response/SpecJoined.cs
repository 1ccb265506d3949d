/*
 * Answers "specJoined" with one private data object filled from string index 4 through its SPath
 * attribute; nothing is copied out of it.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class SpecJoined : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "specJoined";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		private SmartFoxDataObject Data;
	}
}
