using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;

namespace Wellezo.Dravalin.Service.Dlc
{
	/// <summary>
	/// The Twice is Nice offer: the server's answer to a purchase's verification may offer the player the same chips
	/// again with a percentage more ("twiceIsNice": amount, quantity, percentage, as TwiceIsNicePopup shows them).
	/// PurchaseManager hands the feature each verification answer; the offer is taken while its feature enable (the
	/// lever named as the feature, which comes after login) is on.
	/// </summary>
	public class TwiceIsNiceFeature : InstantFeature
	{
		public const string OfferKey = "twiceIsNice";

		public bool isOffered { get; private set; }
		public long amount { get; private set; }
		public long quantity { get; private set; }
		public double percentage { get; private set; }

		public virtual void OnServerResponse(CheckableDictionary response)
		{
			bool enabled = CasinoApp.Instance.levers.Get(this.name, false);
			CheckableDictionary offer = response == null || !enabled ? null : response.GetValueOrDefault<CheckableDictionary>(OfferKey);
			this.isOffered = offer != null;
			this.amount = this.isOffered ? offer.GetValueOrDefault<long>("amount") : 0;
			this.quantity = this.isOffered ? offer.GetValueOrDefault<long>("quantity") : 0;
			this.percentage = this.isOffered ? offer.GetValueOrDefault<double>("percentage") : 0;
		}
	}
}
