/*
 * Marks a private message as read through the lobby extension, sending the other player's zid as a
 * one-item list under "otherZ" and the message id under "msgId".
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class MarkReadPrivateMessage : XtJsonRequestBase
	{
		public const string ZoneLobby = "texasLogin";

		private readonly HashSet<long> otherZids;
		private readonly int messageId;

		public MarkReadPrivateMessage()
		{
		}

		public MarkReadPrivateMessage(long otherZid, int messageId)
		{
			this.otherZids = new HashSet<long> { otherZid };
			this.messageId = messageId;
		}

		public override string commandKey
		{
			get { return "markReadPrivateMessage"; }
		}

		protected override string extensionName
		{
			get { return ZoneLobby; }
		}

		protected override void PopulateParameters(Dictionary<string, object> parameters)
		{
			parameters["otherZ"] = new List<long>(otherZids);
			parameters["msgId"] = messageId;
		}
	}
}
