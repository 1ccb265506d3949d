using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class Achieved : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "achieved";

		[SPath(4)]
		private SmartFoxDataObject data;

		public Achieved()
		{
		}
	}
}
