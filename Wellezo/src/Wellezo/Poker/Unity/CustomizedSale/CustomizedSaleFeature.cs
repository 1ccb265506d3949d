/*
 * Loads a customized sale from a server response. HandleSuccess unwraps the result, reads the sale
 * packages and the sale's texts, atlas name and optional colors, and turns each package into a
 * PurchaseableItem. It then queues the package images for loading and requests the atlas asset
 * bundle, with onAssetLoaded as the callback. A missing result, a missing packages entry or an
 * empty package list dispatches a failed load for this feature, and so does HandleFailure.
 * CustomSaleDataSource and CustomizedSalePopup read the properties set here.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.Payments;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.Utility;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.CustomizedSale {
	[Wellezo.Poker.FeatureFramework.PokerFeature(CustomizedSaleFeature.Name, 0u)]
	public partial class CustomizedSaleFeature : AjaxFeature {
		/// <summary>
		/// Replaced by a new empty list at the start of every response, so a response that fails to
		/// parse leaves it empty.
		/// </summary>
		public List<PurchaseableItem> saleItems { get; private set; }
		/// <summary>
		/// When not empty, this name is used for the atlas unless the sale details name another
		/// one.
		/// </summary>
		public string packageAtlasName { get; private set; }
		public string titleText { get; private set; }
		public string bodyText { get; private set; }
		public string otherOffersText { get; private set; }
		public string atlasName { get; private set; }

		/// <summary>
		/// Used to register and look up this feature, and passed when dispatching its load result.
		/// </summary>
		public const string Name = "feature.UnifiedClient.CustomizedSale";
		public const string PopupName = "CustomizedSalePopup";

		private const string PackagesKey = "packages";
		private const string SaleDetailsKey = "saleDetails";
		private const string TitleKey = "title";
		private const string BodyKey = "body";
		private const string AtlasKey = "atlas";
		private const string ColorsKey = "colors";
		private const string OtherOffersKey = "otherOffers";
		
		/// <summary>
		/// Keys in the sale details' colors dictionary. HandleSuccess applies the background and
		/// gradient entries.
		/// </summary>
		private const string BackgroundColorString = "bg";
		private const string GradientColorString = "gradient";
		private const string TitleColorString = "title";
		private const string BodyColorString = "body";
		private const string ItemTitleColorString = "itemTitle";
		private const string BonusColorString = "bonus";
		private const string OtherOffersLabelColorString = "otherOffersLabel";
		private const string OtherOffersFrameColorString = "otherOffersFrame";
		
		private const string OtherOffersLocKey = "customizedSale.popup.noThanksOtherOffers";

		/// <summary>
		/// Names of ColorUtils.ColorChannel members, turned into values with Enum.Parse, which
		/// throws if a name is not a member.
		/// </summary>
		private const string CustomColorBackgroundChannelName = "popupColor";
		private const string CustomColorGradientChannelName = "popupGradient";
		private const string CustomColorTitleChannelName = "popupTitle";
		private const string CustomColorBodyChannelName = "popupBody";
		private const string CustomColorItemTitleChannelName = "saleItemTitle";
		private const string CustomColorBonusChannelName = "saleBonus";
		private const string CustomColorOtherOffersLabelChannelName = "saleOtherOffersLabel";
		private const string CustomColorOtherOffersFrameChannelName = "saleOtherOffersFrame";


		/// <summary>
		/// Order of the checks: a null response or result, a result that is not a dictionary, no
		/// packages entry, and an empty package list each end with a failed load before any image
		/// or bundle is requested.
		/// </summary>
		protected override void HandleSuccess(AjaxResponse response) {
			saleItems = new List<PurchaseableItem> ();

			if (response == null || response.result == null) {
				this.DispatchFeatureLoaded (Name, false);
				return;
			}

			//Convert the server results to a dictionary to work with it easier.
			Dictionary<string, object> serverResult = ModelUtils.ParseGenericDictionaryObj(response.result) as Dictionary<string, object>;
			
			if(serverResult == null) {
				this.DispatchFeatureLoaded (Name, false);
				return;
			}
			
			//If the result is in there work off of that
			if(serverResult.ContainsKey("result")) {
				// A response that wraps its data in a further "result" object is unwrapped by one
				// level.
				serverResult = serverResult["result"] as Dictionary<string, object>;
			}

			if (!serverResult.ContainsKey (PackagesKey)) {
				this.DispatchFeatureLoaded (Name, false);
				return;			
			}

			object packagesObj = ModelUtils.ParseGenericDictionaryObj (serverResult [PackagesKey]);
			List<object> packages = packagesObj as List<object>;
			
			//Make sure we have some sale items, if not log and exit.
			if(packages.Count == 0) {
				// An empty package list counts as a failed load, not as a sale with no items.
				this.DispatchFeatureLoaded (Name, false);
				return;
			}
			
			// Order of choice for the atlas name: packageAtlasName, then the atlas named in the
			// sale details, then the default bundle name set below.
			if (!string.IsNullOrEmpty (this.packageAtlasName)) {
				atlasName = this.packageAtlasName;
			}

			// With no saleDetails entry, every lookup below runs against an empty dictionary, and
			// each text takes its default.
			Dictionary<string, object> saleDetails = new Dictionary<string, object>();
			
			if(serverResult.ContainsKey(SaleDetailsKey))
			{
				saleDetails = serverResult[SaleDetailsKey] as Dictionary<string, object>;
			}

			if(saleDetails.ContainsKey(TitleKey))
			{
				titleText = saleDetails[TitleKey] as string;
			}
			if(saleDetails.ContainsKey(BodyKey))
			{
				bodyText = saleDetails[BodyKey] as string;
			}
			if(saleDetails.ContainsKey(OtherOffersKey))
			{
				otherOffersText = saleDetails[OtherOffersKey] as string;
			}
			
			if(saleDetails.ContainsKey(AtlasKey))
			{
				atlasName = saleDetails[AtlasKey] as string;
			}

			// backwards compatability: If there isn't proper customization content then we'll product a bogus string that isn't in our 
			// localization file. This case shouldn't happen unless the client and the server differ.
			bodyText = ModelUtils.GetStringFromDictionary(saleDetails, "body", "%##body##%");
			// The title and body read above are read again here with placeholder defaults. The "No
			// Title" and "No Body" fallbacks below apply only when this returns null or empty.
			titleText = ModelUtils.GetStringFromDictionary(saleDetails, "title", "%##title##%");

			// color package is optional.  Use it if it's there
			if (saleDetails.ContainsKey (ColorsKey)) {
				// A colors entry that is not a dictionary is ignored.
				Dictionary<string, object> colorsDict = saleDetails [ColorsKey] as Dictionary<string, object>;
				if (colorsDict != null) {
					string backgroundColorString = ModelUtils.GetStringFromDictionary (colorsDict, BackgroundColorString, null);
					// A missing or empty color string leaves that channel unchanged.
					if (!string.IsNullOrEmpty (backgroundColorString)) {
						var channel = (Wellezo.Casino.Unity.ColorUtils.ColorChannel)Enum.Parse (typeof(Wellezo.Casino.Unity.ColorUtils.ColorChannel), CustomColorBackgroundChannelName);
						Wellezo.Casino.Unity.ColorUtils.SetColorChannel (backgroundColorString, channel);
					}

					string gradientColorString = ModelUtils.GetStringFromDictionary (colorsDict, GradientColorString, null);
					if (!string.IsNullOrEmpty (gradientColorString)) {
						var channel = (Wellezo.Casino.Unity.ColorUtils.ColorChannel)Enum.Parse (typeof(Wellezo.Casino.Unity.ColorUtils.ColorChannel), CustomColorGradientChannelName);
						Wellezo.Casino.Unity.ColorUtils.SetColorChannel (gradientColorString, channel);
					}
				}
			}

			string url = null;
			// Keyed by URL, so two packages sharing an image produce a single load entry.
			Dictionary<string, string> loadPaths = new Dictionary<string, string>();

			//Add each sale item to the array.
			for (int i = 0; i < packages.Count; i++)
			{
				PurchaseableItem item = new PurchaseableItem(packages[i] as Dictionary<string, object>);
				
				// Each package needs a main image with a default URL; that is the image requested
				// for the deal list.
				url = (item.imageUrls["main"] as Dictionary<string, object>)["default"].ToString();
				loadPaths[url] = url;
				saleItems.Add (item);
			}
			
			// Default bundle name, used when neither the feature nor the sale details name an
			// atlas.
			if(string.IsNullOrEmpty(atlasName)) {
				atlasName = "C_Payments_SpecialOffer";
			}
			
			if(string.IsNullOrEmpty(titleText)) {
				titleText = "No Title";
			}
			if(string.IsNullOrEmpty(bodyText)) {
				bodyText = "No Body";
			}
			if(string.IsNullOrEmpty(otherOffersText)) {
				otherOffersText = "No Other Offers";
			}

			// The image loader receives an empty tracking list.
			List<ImageTrackingSource> trackingSources = new List<ImageTrackingSource>();

			//Request only the texture required for the deal list.
			ImageManager.instance.AsyncImageLoader(trackingSources, loadPaths);
			// Each image URL is also registered without an asset bundle name.
			foreach (string imageUrl in loadPaths.Keys) {
				ImageManager.instance.AddAssetBundleNamesAndUrl(imageUrl, null);
			}
			
			// The atlas bundle is requested from the platform package path, and onAssetLoaded
			// receives it.
			AssetBundleManager.shared().RequestAssetBundle(atlasName, 
			                                               AssetBundlePathHelper.shared().GetPlatformPackagePath(), 
			                                               onAssetLoaded);
		}

		/// <summary>
		/// Any failed request reports this feature as not loaded.
		/// </summary>
		protected override void HandleFailure(AjaxResponse response)
		{
			this.DispatchFeatureLoaded(Name, false);
		}
	}
}
