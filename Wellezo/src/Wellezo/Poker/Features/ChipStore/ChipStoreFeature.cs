using System.Collections.Generic;

namespace Wellezo.Poker.Features.ChipStore
{
	/// <summary>
	/// A running chip-store promotion: the purchase bonus, in percent, of the small, medium and large packages.
	/// </summary>
	public class SpecialPromo
	{
		public List<double> purchaseBonusPercentageTiers = new List<double>();
	}

	/// <summary>
	/// The chip store's state: its special promotion, if one runs.
	/// </summary>
	public class ChipStoreFeature
	{
		public static readonly ChipStoreFeature Instance = new ChipStoreFeature();

		public SpecialPromo ActiveSpecialPromo { get; set; }

		public bool HasActiveSpecialPromo
		{
			get { return this.ActiveSpecialPromo != null; }
		}
	}

	/// <summary>
	/// One chip package as a store cell shows it: its values by key, the bonus of its size.
	/// </summary>
	public class BuyChipItemData
	{
		public readonly Dictionary<string, object> DictionaryData = new Dictionary<string, object>();

		public BuyChipItemData(string id, int quantity, string name, double dollars, double smallDollarBonusAmount, double mediumDollarBonusAmount, double largeDollarBonusAmount)
		{
			DictionaryData["id"] = id;
			DictionaryData["quantity"] = quantity;
			DictionaryData["name"] = name;
			DictionaryData["dollars"] = dollars;
			DictionaryData["bonus"] = smallDollarBonusAmount + mediumDollarBonusAmount + largeDollarBonusAmount;
		}
	}
}
