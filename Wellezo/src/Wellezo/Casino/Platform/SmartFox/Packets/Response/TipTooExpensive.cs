/*
 * Declares the string-format response whose command key is "tipTooExpensive"; it maps no data
 * fields of its own.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class TipTooExpensive : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "tipTooExpensive";

		public override string commandKey
		{
			get { return Command; }
		}
	}
}
