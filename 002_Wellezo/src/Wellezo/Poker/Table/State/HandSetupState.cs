using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.Unity.Playmaker;

namespace Wellezo.Poker.Table.State
{
	public class HandSetupState : TableState
	{
		public new const string Name = "HandSetupState";

		private const string DealerChatPostBigBlindKey = "dealerchatV2.postedbigblind";

		private const string DealerChatPostSmallBlindKey = "dealerchatV2.postedsmallblind";

		private new const string DealerChatPostBlindKey = "dealerchatV2.postedblinds";
	}
}
