/*
 * Builds the rows of a customized sale table from the sale feature's items. Start sets the feature
 * flag when the feature already exists, and ImageAtlasLoaded sets the atlas flag. Both then call
 * OnFeatureLoaded, which returns until both flags are set, so the table is built by whichever of
 * the two calls comes second. For each item, OnFeatureLoaded fills in missing display fields and
 * attaches tracking data, including purchase bonus tiers from an active special promo, before
 * rebuilding the table from the finished cells.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.Payments;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.Utility;
using Wellezo.Poker.Features.ChipStore;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.CustomizedSale
{

	public class CustomSaleDataSource : DynamicTableDataSource
	{
		// parity keys between the response and this C# dictionary
		private const string PurchaseableItemKey = "purchaseableItem";
		private const string NameKey = "name";
		private const string QuantityKey = "quantity";
		private const string AtlasKey = "atlas";
		
		// parity key with the prefab for the entire cell
		private const string ImageKey = "image";
		private const string GlowKey = "glow";
		private const string BannerKey = "banner";
		private const string RibbonKey = "ribbon";
		private const string ItemPriceKey = "ItemPrice";

		/// <summary>
		/// Passed to RebuildTable and returned by GetCellBufferRatio.
		/// </summary>
		public float cellBufferRatio;
		/// <summary>
		/// Applied to the visible table before every rebuild.
		/// </summary>
		public float startingVerticalOffset;

		public UIScrollView scrollView;
		public string cellPrefabName;
		UIAtlas packageAtlas = null;
		/// <summary>
		/// Set in Start only when the sale feature is found. Together with isAtlasLoaded, it gates
		/// both OnFeatureLoaded and IsInitialized.
		/// </summary>
		bool isFeatureInitialized = false;
		bool isAtlasLoaded = false;
		
		/// <summary>
		/// The items behind the current rows. It is cleared at the start of each successful build
		/// and by ImageAtlasLoaded.
		/// </summary>
		List<Wellezo.Casino.Payments.PurchaseableItem> saleItems = new List<Wellezo.Casino.Payments.PurchaseableItem>();
	
		/// <summary>
		/// When GetFeature returns null, the flag stays false and OnFeatureLoaded is not called
		/// from here.
		/// </summary>
		void Start ()
		{
			Wellezo.Casino.FeatureFramework.Feature feature;
			feature = CasinoApp.Instance.features.GetFeature(CustomizedSaleFeature.Name);
			if (feature != null)
			{
				isFeatureInitialized = true;
				OnFeatureLoaded(feature, CustomizedSaleFeature.Name, true);
			}
		}

		private void OnDestroy()
		{
			packageAtlas = null;
			
			if (saleItems != null)
			{
				saleItems.Clear();
			}
		}
		
		/// <summary>
		/// Cells are built only once both flags are set. When successful is false the table is
		/// still rebuilt, but with no rows.
		/// </summary>
		void OnFeatureLoaded(Feature feature, string featureName, bool successful)
		{
			CustomizedSaleFeature csFeature = feature as CustomizedSaleFeature;
			List<PurchaseableItem> rawItems = csFeature.saleItems;
			packageAtlas = null;

			bool isInitialized = false;
			if (this.isFeatureInitialized)
			{
				if (this.isAtlasLoaded)
				{
					isInitialized = true;
				}
			}

			if (!isInitialized)
			{
				return;
			}

			List<CheckableDictionary> cellData = new List<CheckableDictionary>();

			// On failure this block is skipped, so saleItems keeps its earlier contents and
			// cellData stays empty.
			if (successful)
			{
				saleItems.Clear();
			

				//Build a new dictionary with the new values.
				foreach(PurchaseableItem item in rawItems)
				{
					Dictionary<string, object> extra;
					Dictionary<string, object> image;
					
					// An item without "extra" gets a new dictionary with empty atlas, image, glow,
					// banner and ribbon values.
					if(!item.properties.ContainsKey("extra"))
					{
						extra = new Dictionary<string, object>();
						extra[AtlasKey] = "";
						extra[ImageKey] = "";
						extra[GlowKey] = "";
						extra[BannerKey] = "";
						extra[RibbonKey] = "";
					}
					else
					{
						// The item's own extra dictionary is filled in place, so the keys added
						// here stay on the item's properties.
						extra = item.properties["extra"] as Dictionary<string, object>;
						
						if(!extra.ContainsKey(ImageKey))
						{
							// A missing image falls back to the default URL of the item's main
							// image, or to an empty string when that entry is not a dictionary.
							image = item.imageUrls["main"] as Dictionary<string, object>;
							extra[ImageKey] = image != null ? image["default"].ToString() : "";
						}
						
						if(!extra.ContainsKey(GlowKey))
							extra[GlowKey] = "";
						
						if(!extra.ContainsKey(BannerKey))
							extra[BannerKey] = "";
						
						if(!extra.ContainsKey(RibbonKey))
							extra[RibbonKey] = "";
					}
					
					// Name and quantity are copied into the same dictionary, so the cell binding
					// reads everything from one place.
					extra[NameKey] = item.name;
					extra[QuantityKey] = item.quantity;

					Dictionary<string, object> d = new Dictionary<string, object>();
					d.Add(PurchaseableItemKey, extra);

					CheckableDictionary oldPI = new CheckableDictionary(d);
					oldPI.trackingData["quantity"] = item.quantity;
					oldPI.trackingData["item_uid"] = item.id;
					
					// The promo tier depends on the item's position. Position 0 uses tier 0 as the
					// small bonus, position 1 uses tier 1 as the medium bonus, and every later
					// position uses tier 2 as the large bonus. With tiers 10, 20 and 30 and four
					// items, the bonuses are 10, 20, 30 and 30. IndexOf returns the first match,
					// so a repeated item takes the position of its first occurrence.
					int index = rawItems.IndexOf(item);
					double smallDollarBonusAmount = 0;
					double mediumDollarBonusAmount = 0;
					double largeDollarBonusAmount = 0;
					ChipStoreFeature feat = ChipStoreFeature.Instance;
					// While a promo is active, every item's tracking data records all three tier
					// percentages, whatever its own tier.
					if(feat.HasActiveSpecialPromo)
					{
						if(index == 0)
						{
							smallDollarBonusAmount = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[0];
							oldPI.trackingData["bonus_percentage_tier3"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[2];
							oldPI.trackingData["bonus_percentage_tier2"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[1];
							oldPI.trackingData["bonus_percentage_tier1"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[0];
						}
						else if(index == 1)
						{
							mediumDollarBonusAmount = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[1];
							oldPI.trackingData["bonus_percentage_tier3"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[2];
							oldPI.trackingData["bonus_percentage_tier2"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[1];
							oldPI.trackingData["bonus_percentage_tier1"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[0];
						}
						else
						{
							largeDollarBonusAmount = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[2];
							oldPI.trackingData["bonus_percentage_tier3"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[2];
							oldPI.trackingData["bonus_percentage_tier2"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[1];
							oldPI.trackingData["bonus_percentage_tier1"] = feat.ActiveSpecialPromo.purchaseBonusPercentageTiers[0];
						}
					}

					BuyChipItemData itemData = new BuyChipItemData(item.id,
					                                               (int)extra[QuantityKey],
					                                               (string)extra[NameKey],
					                                               item.dollars,
					                                               smallDollarBonusAmount,
					                                               mediumDollarBonusAmount,
					                                               largeDollarBonusAmount);

					itemData.DictionaryData[ItemPriceKey] = item.itemPriceText;
					oldPI.trackingData["quantity"] = item.quantity;
					oldPI.trackingData["item_uid"] = item.id;

					var setBodyTrackingData = new DynamicTableDataChangeEventArgs.DynamicTableCellTrackingDataModificationArgs() 
					                                                    	{ ActionClassification = TrackingData.ActionClassification.Item, 
					                                                    		ActionName = item.id  };

					ModifyCellBodyTrackingData = delegate { return setBodyTrackingData; };

					saleItems.Add(item);
					cellData.Add(oldPI);
				}
			}
	
			// The scroll view is reset before the rebuild, so the new rows are shown from their
			// start.
			scrollView.ResetPosition ();
			visibleTable.startingVerticalOffset = startingVerticalOffset;
			visibleTable.RebuildTable(cellPrefabName, 0, 
				cellData, cellBufferRatio);

            // The tracking delegate is cleared once the rebuild has used it.
            ModifyCellBodyTrackingData = null;
		}
		
		/// <summary>
		/// Receives the loaded atlas object. An object without a UIAtlas component only logs a
		/// warning and leaves isAtlasLoaded false. Otherwise the atlas is kept, the flag is set,
		/// and the rows are rebuilt through OnFeatureLoaded if the feature is registered.
		/// </summary>
		private void ImageAtlasLoaded(UnityEngine.GameObject imageAtlas)
		{
			UIAtlas atlas = imageAtlas.GetComponent<UIAtlas>();
			
			if (atlas != null)
			{
				packageAtlas = atlas;
				saleItems.Clear();
				isAtlasLoaded = true;
				Wellezo.Casino.FeatureFramework.Feature feature;
				feature = CasinoApp.Instance.features.GetFeature(CustomizedSaleFeature.Name);
				if (feature != null)
				{
					OnFeatureLoaded(feature, CustomizedSaleFeature.Name, true);
				}
			}
			else
			{
				UnityEngine.Debug.LogWarning("Asset Bundle failed to load UIAtlas ");
			}
		}


			public override CheckableDictionary GetTableCellDataAtIndex(int index)
		{
			return visibleTable.rows[index];
		}

		public override int GetCellCount()
		{
			return visibleTable.rows.Count;
		}

		/// <summary>
		/// These getters return this component's inspector settings, and the first-cell nudge is
		/// always 0.
		/// </summary>
		public override string GetCellPrefabName()
		{
			return cellPrefabName;
		}

		public override UIScrollView GetScrollView()
		{
			return scrollView;
		}

		public override float GetCellBufferRatio()
		{
			return cellBufferRatio;
		}

		public override float GetFirstCellPositionNudge()
		{
			return 0;
		}

		/// <summary>
		/// True only after both the feature and the atlas have been reported.
		/// </summary>
		public override bool IsInitialized()
		{
			return isFeatureInitialized && isAtlasLoaded;
		}
	}
}
