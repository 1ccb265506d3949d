using System.Collections.Generic;
using LitJson;

namespace Wellezo.Casino.Platform.Zoom.Packets
{
	/// <summary>
	/// A request to the Zoom server, sent as one JSON object: {"package", "request", "params"}, the form the
	/// console's zoom command shows.
	/// </summary>
	public class ZoomRequestPacket
	{
		public const string Package = "poker.presence";

		public readonly string request;

		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public ZoomRequestPacket(string request)
		{
			this.request = request;
		}

		public string GetTextMessage()
		{
			Dictionary<string, object> message = new Dictionary<string, object>();
			message["package"] = Package;
			message["request"] = this.request;
			message["params"] = this.parameters;
			return JsonMapper.ToJson(message);
		}
	}
}
