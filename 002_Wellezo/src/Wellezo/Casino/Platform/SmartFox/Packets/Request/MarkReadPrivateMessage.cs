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
		}

		protected override void PopulateParameters(Dictionary<string, object> parameters)
		{
		}
	}
}
