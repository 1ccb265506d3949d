using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class RequestBase : ISmartFoxPacket, ISmartFoxRequestPacket
	{
		public abstract string actionKey { get; }
		public abstract string commandKey { get; }
		public abstract string messageType { get; }

		public int roomId { get; set; }

		public RequestBase()
		{
		}

		public abstract void AppendAsXml(StringBuilder builder);
	}
}
