using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;

namespace Wellezo.Dravalin.Service.Dlc
{
	/// <summary>
	/// The Twice is Nice offer: the server's answer to a purchase's verification may offer the player the same chips
	/// again with a percentage more ("twiceIsNice": amount, quantity, percentage, as TwiceIsNicePopup shows them).
	/// The feature loads when its feature enable (the lever named as the feature) is on; PurchaseManager then hands
	/// it each verification answer.
	/// </summary>
	public class TwiceIsNiceFeature : Feature
	{
		public const string OfferKey = "twiceIsNice";

		public bool isOffered { get; private set; }
		public long amount { get; private set; }
		public long quantity { get; private set; }
		public double percentage { get; private set; }

		protected override void Init()
		{
			this.FinishInitialization(CasinoApp.Instance.levers.Get(this.name, false));
		}

		public void OnServerResponse(CheckableDictionary response)
		{
			CheckableDictionary offer = response == null ? null : response.GetValueOrDefault<CheckableDictionary>(OfferKey);
			this.isOffered = offer != null;
			this.amount = this.isOffered ? offer.GetValueOrDefault<long>("amount") : 0;
			this.quantity = this.isOffered ? offer.GetValueOrDefault<long>("quantity") : 0;
			this.percentage = this.isOffered ? offer.GetValueOrDefault<double>("percentage") : 0;
		}
	}
}
