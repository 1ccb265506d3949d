/*
 * Base of the XML requests: GetTextMessage opens the msg and body elements, lets the subclass
 * write the body's contents, then closes them.
 */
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

		/// <summary>
		/// &lt;msg t='messageType'&gt;&lt;body action='actionKey' r='roomId'&gt;…&lt;/body&gt;&lt;/msg&gt;
		/// </summary>
		public string GetTextMessage()
		{
			StringBuilder builder = new StringBuilder();
			// A VersionCheck in room 0 with version 100 gives <msg t='sys'><body
			// action='versionCheck' r='0'><ver v='100' /></body></msg>.
			builder.Append("<msg t='").Append(this.messageType).Append("'><body action='").Append(this.actionKey).Append("' r='").Append(this.roomId).Append("'>");
			this.AppendAsXml(builder);
			return builder.Append("</body></msg>").ToString();
		}
	}
}
