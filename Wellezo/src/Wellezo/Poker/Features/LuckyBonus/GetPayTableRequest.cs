using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.LuckyBonus
{
	/// <summary>
	/// This Request object gets the payout tables for the game
	/// </summary>
	public class GetPayTableRequest : AjaxRequest
	{
		private const string MegaLuckyBonusKey = "isMegaLuckyBonus";

		public const string Action = "getLuckyBonusPayTable";

		public GetPayTableRequest(bool isMegaLuckyBonus) : base(Action)
		{
			this.AddParameter(MegaLuckyBonusKey, isMegaLuckyBonus);
		}
	}
}
