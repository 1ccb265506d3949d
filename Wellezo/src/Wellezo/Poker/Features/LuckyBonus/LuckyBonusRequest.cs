using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.LuckyBonus
{
	/// <summary>
	/// The lucky bonus commands of the EP: the user's state, a free spin, and a spin paid with gold.
	/// </summary>
	public class LuckyBonusRequest : EPRequest
	{
		public const string StateCommand = "luckyBonusState";
		public const string FreeSpinCommand = "luckyBonusFreeSpin";
		public const string PaidSpinCommand = "luckyBonusPaidSpin";

		private const string GoldKey = "gold";

		public LuckyBonusRequest(string commandName) : base(commandName)
		{
		}

		public LuckyBonusRequest(int goldAmount) : base(PaidSpinCommand)
		{
			this.AddParameter(GoldKey, goldAmount);
		}
	}
}
