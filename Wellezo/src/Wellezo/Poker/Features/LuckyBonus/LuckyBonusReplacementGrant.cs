/*
 * Fetches the result of a replacement grant through an Ajax action named after the feature, and
 * then exposes whether it succeeded and the amount granted.
 */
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

		protected override AjaxRequest GetRequest()
		{
			return new AjaxActionRequest(Name);
		}

		protected override bool ValidateResponse(AjaxResponse response)
		{
			// Only grantSuccessful is required for a reply to count as valid; when grantAmount is
			// missing, it is read with its default.
			return response.responseData.ContainsKey(GrantSuccessfulKey);
		}

		protected override void HandleFailure(AjaxResponse response)
		{
			this.MarkGrantAsUnsuccessful();
			// A failed request clears the grant and finishes initialization with false, while any
			// valid reply finishes it with true.
			this.FinishInitialization(false);
		}

		protected override void HandleSuccess(AjaxResponse response)
		{
			this.wasGrantSuccessful = response.responseData.GetValueOrDefault<bool>(GrantSuccessfulKey);
			this.grantAmount = response.responseData.GetValueOrDefault<long>(GrantAmountKey);
			// A refused grant keeps no amount. For example, grantSuccessful false with grantAmount
			// 250 leaves grantAmount 0.
			if (!this.wasGrantSuccessful)
			{
				this.MarkGrantAsUnsuccessful();
			}
			this.FinishInitialization(true);
		}

		private void MarkGrantAsUnsuccessful()
		{
			this.wasGrantSuccessful = false;
			this.grantAmount = 0;
		}
	}
}
