using System.Collections.Generic;
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class JsonRequestBase : ISmartFoxPacket, ISmartFoxRequestPacket
	{
		public abstract string actionKey { get; }
		public abstract string commandKey { get; }
		public abstract string messageType { get; }

		protected abstract string extensionName { get; }
		protected abstract int extensionRoomId { get; }

		public int roomId { get; set; }

		public JsonRequestBase()
		{
		}

		public void AppendAsXml(StringBuilder builder)
		{
		}

		protected abstract void Populate(Dictionary<string, object> data);
	}
}
