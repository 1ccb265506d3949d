/*
 * Sends a private chat line through the lobby extension: one recipient zid as a list under
 * "otherZ", the text under "text" and a client message id under "clientMsgId". The id given to the
 * constructor stays readable on the request through clientMessageId.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	[SmartFoxPacket]
	public class SendPrivateMessage : XtJsonRequestBase
	{
		public const string ZoneLobby = "texasLogin";

		private const int DefaultRoom = -1;

		private readonly HashSet<long> recipientZids;
		private readonly string chatMessage;

		public SendPrivateMessage()
		{
		}

		public SendPrivateMessage(long zid, string chatMessage, int clientMessageId)
		{
			this.recipientZids = new HashSet<long> { zid };
			this.chatMessage = chatMessage;
			this.clientMessageId = clientMessageId;
		}

		public override string commandKey
		{
			get { return "sendPrivateMessage"; }
		}

		protected override string extensionName
		{
			get { return ZoneLobby; }
		}

		public int clientMessageId { get; private set; }

		protected override void PopulateParameters(Dictionary<string, object> parameters)
		{
			parameters["otherZ"] = new List<long>(recipientZids);
			parameters["text"] = chatMessage;
			parameters["clientMsgId"] = clientMessageId;
		}
	}
}
