/*
 * Tells the lobby extension that a private conversation with one other player is being viewed or
 * left, with the last message id seen; the zid goes as a one-item list under "otherZ", the id
 * under "lastMsgId" and the flag under "viewing".
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class ViewPrivateConversation : XtJsonRequestBase
	{
		public const string ZoneLobby = "texasLogin";

		private readonly HashSet<long> otherZids;
		private readonly int lastViewedMessageId;
		private readonly bool viewing;

		public ViewPrivateConversation()
		{
		}

		public ViewPrivateConversation(long otherZid, int lastViewedMessageId, bool viewing)
		{
			this.otherZids = new HashSet<long> { otherZid };
			this.lastViewedMessageId = lastViewedMessageId;
			this.viewing = viewing;
		}

		public override string commandKey
		{
			get { return "viewPrivateConversation"; }
		}

		protected override string extensionName
		{
			get { return ZoneLobby; }
		}

		protected override void PopulateParameters(Dictionary<string, object> parameters)
		{
			parameters["otherZ"] = new List<long>(otherZids);
			parameters["lastMsgId"] = lastViewedMessageId;
			parameters["viewing"] = viewing;
		}
	}
}
