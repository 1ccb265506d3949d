using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.Unity.Playmaker;

namespace Wellezo.Poker.Table.State
{
	public abstract class BettingRoundState : TableState
	{
		private const string DealerChatFoldKey = "dealerchatV2.playerfolded";

		private const string DealerChatCheckKey = "dealerchatV2.playerchecked";

		private const string DealerChatCallKey = "dealerchatV2.playercalled";

		private const string DealerChatRaiseKey = "dealerchatV2.playerraised";

		private const string DealerChatAllInKey = "dealerchatV2.playerallin";
	}
}
