/*
 * String extension response for 'achieved'; field 4 of the '%'-separated message fills a private
 * data object.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class Achieved : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "achieved";

		public override string commandKey
		{
			get { return Command; }
		}

		[SPath(4)]
		private SmartFoxDataObject data;

		public Achieved()
		{
		}
	}
}
