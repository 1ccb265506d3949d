/*
 * Answers "ratholingUserState" with one private data object taken from string index 4 through its
 * SPath attribute; nothing is copied from it here.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class RatholingUserState : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "ratholingUserState";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		private SmartFoxDataObject data;
	}
}
