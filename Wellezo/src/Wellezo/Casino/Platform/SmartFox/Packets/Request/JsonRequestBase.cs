/*
 * Base for requests sent as JSON rather than XML: GetTextMessage builds nested dictionaries from
 * the subclass's extension name, room and operation entries, then serializes them with LitJson.
 */
using System.Collections.Generic;
using System.Text;
using LitJson;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// Sent as {"t":messageType,"b":{"x":extensionName,"r":extensionRoomId,"o":{…}}}, the operation
	/// object "o" filled by Populate.
	/// </summary>
	public abstract class JsonRequestBase : ISmartFoxPacket, ISmartFoxRequestPacket
	{
		private const string ExtensionKey = "x";

		public abstract string actionKey { get; }
		public abstract string commandKey { get; }
		public abstract string messageType { get; }

		protected abstract string extensionName { get; }
		protected abstract int extensionRoomId { get; }

		public int roomId { get; set; }

		public JsonRequestBase()
		{
		}

		/// <summary>
		/// Writes the whole JSON text, so a JSON request placed where XML is expected still yields
		/// its full message.
		/// </summary>
		public void AppendAsXml(StringBuilder builder)
		{
			builder.Append(this.GetTextMessage());
		}

		public string GetTextMessage()
		{
			Dictionary<string, object> operation = new Dictionary<string, object>();
			this.Populate(operation);
			Dictionary<string, object> body = new Dictionary<string, object>();
			body[ExtensionKey] = this.extensionName;
			body[JsonResponseBase.ROOM_KEY] = this.extensionRoomId;
			body[JsonResponseBase.OPERATION_KEY] = operation;
			Dictionary<string, object> message = new Dictionary<string, object>();
			message[JsonResponseBase.TYPE_KEY] = this.messageType;
			message[JsonResponseBase.BODY_KEY] = body;
			return JsonMapper.ToJson(message);
		}

		protected abstract void Populate(Dictionary<string, object> data);
	}
}
