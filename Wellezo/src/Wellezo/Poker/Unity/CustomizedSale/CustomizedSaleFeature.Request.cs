using Wellezo.Casino.Network;

namespace Wellezo.Poker.Unity.CustomizedSale {
	public partial class CustomizedSaleFeature {
		public const string Action = "getCustomizedSale";

		protected override AjaxRequest GetRequest() {
			return new AjaxActionRequest(Action);
		}

		protected override bool ValidateResponse(AjaxResponse response) {
			return response.responseData != null;
		}

		// The sale's atlas bundle has arrived: the feature is loaded once it holds an atlas.
		private void onAssetLoaded(UnityEngine.GameObject atlas) {
			this.DispatchFeatureLoaded(Name, atlas != null);
		}

		private void DispatchFeatureLoaded(string featureName, bool successful) {
			this.FinishInitialization(successful);
		}
	}
}
