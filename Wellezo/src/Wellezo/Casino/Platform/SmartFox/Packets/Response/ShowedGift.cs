/*
 * Answers "showedGift2" with one private data object, filled through its SPath attribute from
 * string index 5 rather than 4.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ShowedGift : StringXtResponseBase, ISmartFoxStringResponsePacket 
	{
		public const string Command = "showedGift2";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(5)]
		private SmartFoxDataObject Data;
	}
}
