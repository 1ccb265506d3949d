using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.LobbyFtue
{
	[CasinoFeature("LobbyFtueGetGrantAmount")]
	public class LobbyFtueGetGrantAmount : AjaxFeature
	{
		public const string Name = "LobbyFtueGetGrantAmount";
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
