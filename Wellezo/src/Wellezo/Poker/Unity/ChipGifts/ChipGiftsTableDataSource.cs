/*
 * Supplies the rows for a table of received chip gifts. Awake caches the friend list feature and
 * Start requests the chip gifts feature. Once that feature reports Ready, RefreshDataSource turns
 * its gifts into one dictionary per row and rebuilds the visible table. Pressing accept marks the
 * row as loading and sends the request through the feature: a success response is handed back to
 * the feature, and a failure makes every row pressable again. AcceptedGift and RemoveGift each
 * update one row of chipGiftsData.gifts, the list the table was built from, found by matching its
 * gift id.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.ChipGifts
{
	public class ChipGiftsTableDataSource : DynamicTableDataSource
	{
		/// <summary>
		/// Listeners receive the id of the accepted gift, or an empty string when the feature
		/// finished without any data.
		/// </summary>
		public delegate void ChipGiftAcceptedDelegate (string giftId);

		/// <summary>
		/// Passed to RebuildTable as the cell buffer ratio, so GetCellBufferRatio later returns it
		/// through visibleTable.
		/// </summary>
		public const float cellBufferRatio = 2.0f;

		// Dictionary keys
		public const string FriendProfilePictureUrlKey = "pictureUrl";
		/// <summary>
		/// These keys are read by the cell prefab's bindings. Each row starts with not-accepted
		/// true, accepted false and not-accepted-nor-loading true, and the last one is cleared
		/// while an accept request is running.
		/// </summary>
		public const string ChipGiftFriendMessageKey = "chipGiftFriendMessage";
		public const string FriendZidKey = "zid";
		public const string GiftIdKey = "giftId";
		public const string GiftNotAcceptedKey = "giftNotAccepted";
		public const string GiftNotAcceptedNorLoadingKey = "giftNotAcceptedNorLoading";
		public const string GiftAcceptedKey = "giftAccepted";
		public const string GiftAcceptedMessageKey = "acceptedMessage";

		// localication keys
		private const string DefaultChipGiftMessage = "chipGifts.defaultChipGiftMessage";
		private const string FriendChipGiftMessage = "chipGifts.FriendChipGiftMessage";
		private const string ChipGiftLoadingMessage = "chipGifts.loadingChipGift";

		// response keys
		private const string ResultKey = "res";

		/// <summary>
		/// Vertical offset of the first cell, passed to RebuildTable.
		/// </summary>
		[UnityEngine.SerializeField]
		private float topCellPositionNudge = 0.0f;

		public UIScrollView scrollView;
		private ChipGiftsData chipGiftsData;

		// Cached reference
		FriendListFeature friendList;
		ChipGiftsFeature chipGiftsFeature;

		[UnityEngine.SerializeField]
		private string cellPrefabName;

		public event ChipGiftAcceptedDelegate chipGiftAccepted;

		void Awake()
		{
			friendList = Wellezo.Casino.CasinoApp.Instance.features.GetFeature (FriendListFeature.Name) as FriendListFeature;
		}

		void Start()
		{
			Wellezo.Casino.CasinoApp.Instance.features.Request<ChipGiftsFeature> (ChipGiftsFeature.Name, OnFriendFeatureInitialized);
		}

		private void OnDestroy()
		{
			chipGiftAccepted = null;

			if (chipGiftsFeature != null) chipGiftsFeature.FeatureReady -= ChipGiftsFeatureReady;

			chipGiftsData = null;
		}

		/// <summary>
		/// Callback for the Request in Start. If the feature is already Ready the rows are built at
		/// once; otherwise ChipGiftsFeatureReady waits for the feature's FeatureReady event.
		/// </summary>
		void OnFriendFeatureInitialized(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			chipGiftsFeature = feature as ChipGiftsFeature;

			if (chipGiftsFeature.Status == ChipGiftsFeature.ChipGiftsFeatureStatus.Ready) {
				RefreshDataSource ();
			} else {
				chipGiftsFeature.FeatureReady += ChipGiftsFeatureReady;
			}
		}

		/// <summary>
		/// Any call ends the wait, because the handler detaches itself at the end. A status other
		/// than Ready sends the empty-id event instead of building rows.
		/// </summary>
		void ChipGiftsFeatureReady(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			chipGiftsFeature = feature as ChipGiftsFeature;

			if (chipGiftsFeature.Status == ChipGiftsFeature.ChipGiftsFeatureStatus.Ready) {
				RefreshDataSource ();
			} else {
				// As long as we got a callback, the request is done, but we have no data.
				// Send an event and close the popup.
				if (chipGiftAccepted != null) chipGiftAccepted("");
			}

			// Detaching here keeps a later FeatureReady from rebuilding the rows or closing the
			// popup a second time.
			chipGiftsFeature.FeatureReady -= ChipGiftsFeatureReady;
		}

		/// <summary>
		/// The row is marked as loading before the request is sent, so its cell stops offering
		/// accept while the request is in flight.
		/// </summary>
		public void OnChipGiftAcceptPressed(string giftId)
		{
			SetGiftToLoading (giftId);

			chipGiftsFeature.AcceptChipGift(giftId, HandleChipGiftsRequestSuccess, HandleChipGiftsRequestFailure);
		}
		
		/// <summary>
		/// Marks the first row whose giftId matches as accepted and stores the message on it, then
		/// redraws rows 0 through the last index. An unknown id changes no row, but the redraw
		/// still happens.
		/// </summary>
		public void AcceptedGift(string giftId, string message)
		{
			for (int i = 0; i < chipGiftsData.gifts.Count; i++) 
			{
				Dictionary<string, object> d = chipGiftsData.gifts[i];
			
				//Find the gifts and set them to accepted.
				if(d[GiftIdKey].ToString() == giftId)
				{
					d[GiftAcceptedKey] = true;
					d[GiftAcceptedMessageKey] = message;
					
					break;
				}
			}
			
			visibleTable.ReplaceDataSourceWithRanges(0, 0, chipGiftsData.gifts.Count - 1);
		}

		/// <summary>
		/// Rebuilds every row from the feature's current gifts. The first id in giftsLoading stays
		/// marked as loading, so a refresh during an accept request does not make that row
		/// pressable again.
		/// </summary>
		public void RefreshDataSource()
		{
	
			string idOfGiftsLoading = null;

			// Reset data
			if(chipGiftsData == null)
			{
				chipGiftsData = new ChipGiftsData();
			}
			else 
			{
				if( chipGiftsData.giftsLoading != null)
				{
					// Only the first id of giftsLoading is carried over into the new rows.
					idOfGiftsLoading = chipGiftsData.giftsLoading[0];
				}
			}

			// Rows are rebuilt from scratch on every refresh, so any accepted state stored on the
			// old rows is dropped.
			chipGiftsData.gifts.Clear();

			// Find friend pictures for each gift
			List<CheckableDictionary> friendList = new List<CheckableDictionary>(chipGiftsFeature.FriendList);

			// Both lists are copied, so the loop below works on a snapshot of the feature's data.
			List<PurchaseableItem> gifts = new List<PurchaseableItem>(chipGiftsFeature.ChipGifts);

			// Reverse order
			for(int i = gifts.Count - 1; i >= 0; i--) {
				// Defaults for a gift without a sender id: zid 0, and the default message set
				// below.
				int currZid = 0;
				string friendMessage = "";

				// Walking from the end puts the feature's last gift in the first row, so gifts A,
				// B, C become rows C, B, A.
				PurchaseableItem gift = gifts[i];

				// Additional info required from async call
				if(gift.properties.ContainsKey(ChipGiftConstants.DictionaryKeysChipGiftZidKey)) {

					// A sender zid in the properties means the gift came from a friend. The
					// sender's first name is then formatted into the friend message localization
					// string, and the zid is stored on the row.
					currZid = (int)gift.properties[ChipGiftConstants.DictionaryKeysChipGiftZidKey];
					string currFirstName = (string)gift.properties[ChipGiftConstants.DictionaryKeysChipGiftFirstNameKey];

					friendMessage = String.Format(Wellezo.Casino.Localization.LocalizationService.Get(FriendChipGiftMessage), currFirstName);
				}
				else {
					// A gift without a sender zid shows the localized default message.
					friendMessage = Wellezo.Casino.Localization.LocalizationService.Get(DefaultChipGiftMessage);
				}

				// Every row starts pressable and not accepted.
				Dictionary<string, object> giftT = new Dictionary<string, object>();
				// Hybrid key bindings for text label
				giftT.Add(ChipGiftFriendMessageKey, friendMessage);
				giftT.Add(GiftNotAcceptedKey, true);
				giftT.Add(GiftAcceptedKey, false);
				giftT.Add(GiftNotAcceptedNorLoadingKey, true);
				giftT.Add(GiftIdKey, gift.id);
				giftT.Add(FriendZidKey, currZid);

				// Only the carried-over loading id is marked again; any other loading state is
				// lost in the rebuild.
				if(idOfGiftsLoading != null && idOfGiftsLoading == gift.id)
				{
					giftT[GiftNotAcceptedNorLoadingKey] = false;
				}

				CheckableDictionary giftC = new CheckableDictionary(giftT);
				chipGiftsData.gifts.Add(giftC);
			}
			
			// The row data is updated even when the GameObject is inactive, but the table is not
			// rebuilt until a later refresh.
			if (gameObject.activeInHierarchy == false) {
				UnityEngine.Debug.LogError("Cannot call RebuildTable() on an inactive GameObject");
				return;
			}

			// Existing cells are cleared before the table is rebuilt from chipGiftsData.gifts.
			ClearAllItems();

			this.RebuildTable<ChipGiftsTableDataSource>(cellPrefabName, topCellPositionNudge, chipGiftsData.gifts, cellBufferRatio);
		}

		/// <summary>
		/// Removes the first row whose giftId matches, both from the data and from the visible
		/// table at the same index. An unknown id changes nothing.
		/// </summary>
		public void RemoveGift(string giftId)
		{
			int x = -1;

			for (int i = 0; i < chipGiftsData.gifts.Count; i++) 
			{
				Dictionary<string, object> d = chipGiftsData.gifts[i];
			
				//Find the gifts and remove them.
				if(d[GiftIdKey].ToString() == giftId)
				{
					x = i;
					break;
				}
			}

			if (x < 0)
			{
				return;
			}

			// The data index is also used for the table, which was built from this list in the
			// same order.
			chipGiftsData.gifts.RemoveAt(x);
						
			visibleTable.DeleteItemsAtIndexRange(x, x);
			visibleTable.RefreshAllCells();
		}
		
		/// <summary>
		/// Makes every row pressable again, not only the row whose request failed.
		/// </summary>
		void HandleChipGiftsRequestFailure (Wellezo.Casino.Network.EPResponse response)
		{
			//Unblock all gifts
			for(int i = 0; i < chipGiftsData.gifts.Count; i++)
			{
				chipGiftsData.gifts[i][GiftNotAcceptedNorLoadingKey] = true;
			}
		}
		
		/// <summary>
		/// The raw response goes to the feature to complete the accept, and the same failure
		/// handler covers errors found there.
		/// </summary>
		void HandleChipGiftsRequestSuccess (Wellezo.Casino.Network.EPResponse response)
		{
			chipGiftsFeature.AcceptChipGiftCallback(response, HandleChipGiftsRequestFailure);
		}
		
		/// <summary>
		/// Single-id form of SetGiftsToLoading.
		/// </summary>
		public void SetGiftToLoading(string giftId)
		{
			SetGiftsToLoading(new string[]{giftId});
		}
		
		/// <summary>
		/// For each id, the first matching row stops being pressable. Ids with no matching row are
		/// skipped, and all cells refresh once at the end.
		/// </summary>
		public void SetGiftsToLoading(string[] giftIds)
		{
			for(int x = 0; x < giftIds.Length; x++)
			{
				for(int i = 0; i < chipGiftsData.gifts.Count; i++)
				{
					Dictionary<string, object> d = chipGiftsData.gifts[i];
				
					if(d[GiftIdKey].ToString() == giftIds[x])
					{
						d[GiftNotAcceptedNorLoadingKey] = false;
						break;
					}
				}
			}
			
			visibleTable.RefreshAllCells();
		}

		/// <summary>
		/// These getters, apart from GetScrollView, read the table's own built state, so they
		/// return what RebuildTable last received.
		/// </summary>
		public override CheckableDictionary GetTableCellDataAtIndex(int index)
		{
			return visibleTable.rows[index];
		}

		public override int GetCellCount()
		{
			return visibleTable.rows.Count;
		}

		public override string GetCellPrefabName()
		{
			return visibleTable.cellPrefabName;
		}

		public override UIScrollView GetScrollView()
		{
			return scrollView;
		}

		public override float GetCellBufferRatio()
		{
			return visibleTable.cellBufferRatio;
		}

		public override float GetFirstCellPositionNudge()
		{
			return visibleTable.firstCellPositionNudge;
		}

		public override bool IsInitialized()
		{
			return visibleTable.isBuilt;
		}
	}
}
