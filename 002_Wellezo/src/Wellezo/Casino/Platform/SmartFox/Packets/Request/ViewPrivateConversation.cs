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
		}

		protected override void PopulateParameters(Dictionary<string, object> parameters)
		{
		}
	}
}
