using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.LuckyBonus
{
	[CasinoFeature("LuckyBonusReplacementGrant")]
	public class LuckyBonusReplacementGrant : AjaxFeature
	{
		public const string Name = "LuckyBonusReplacementGrant";
		private const string GrantSuccessfulKey = "grantSuccessful";
		private const string GrantAmountKey = "grantAmount";

		public bool wasGrantSuccessful { get; private set; }
		public long grantAmount { get; private set; }

		protected override void HandleFailure(AjaxResponse response)
		{
		}

		protected override void HandleSuccess(AjaxResponse response)
		{
		}

		private void MarkGrantAsUnsuccessful()
		{
		}
	}
}
