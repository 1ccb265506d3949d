/*
 * Popup for the customized sale. On Awake, if the sale feature is registered, it copies the
 * feature's other-offers text into its label. Its two button handlers raise cancelClicked and
 * standardBuyPageClicked, each with the popup as sender and only when a listener is attached.
 */
using Wellezo.Casino.Payments;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino;
using Wellezo.Casino.Utility;
using UnityEngine;

namespace Wellezo.Poker.Unity.CustomizedSale {
	public class CustomizedSalePopup : Popup
    {
        public UILabel otherOffersLabel;

		public delegate void ButtonClicked(Popup sender);

		public event ButtonClicked cancelClicked;
		public event ButtonClicked standardBuyPageClicked;

		void Awake()
		{
			Wellezo.Casino.FeatureFramework.Feature feature;
			feature = CasinoApp.Instance.features.GetFeature (CustomizedSaleFeature.Name);
			if(feature != null)
				OnFeatureLoaded (feature, CustomizedSaleFeature.Name, true);
		}

		void OnFeatureLoaded(Feature feature, string name, bool successful)
		{
			CustomizedSaleFeature csFeature = feature as CustomizedSaleFeature;
			// The feature's response handling fills otherOffersText, falling back to a fixed text
			// when the sale has none.
			otherOffersLabel.text = csFeature.otherOffersText;
		}

		public void OnCancelClick()
		{
			if(cancelClicked != null)
			{
				cancelClicked (this);
			}
		}

		public void OnStandardBuyPageClick()
		{
			if(standardBuyPageClicked != null)
			{
				standardBuyPageClicked(this);
			}
		}

	}

}
