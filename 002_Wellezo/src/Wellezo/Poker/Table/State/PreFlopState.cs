using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Unity.Playmaker;

namespace Wellezo.Poker.Table.State
{
	public class PreFlopState : BettingRoundState
	{
		public new const string Name = "PreFlopState";

		private const string DealerChatPostBigBlindKey = "dealerchatV2.postedbigblind";

		private const string DealerChatPostSmallBlindKey = "dealerchatV2.postedsmallblind";

		private new const string DealerChatPostBlindKey = "dealerchatV2.postedblinds";
	}
}
