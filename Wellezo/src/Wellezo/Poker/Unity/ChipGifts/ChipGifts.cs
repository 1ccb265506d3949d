/*
 * Drives the chip gifts list. Awake hooks the data source's initialization, and Start requests the
 * feature. The feature's ready callback subscribes to its accept, accept-all, ignore and
 * accept-pressed events and then fetches the gifts. numberOfAcceptedGifts counts accepts since the
 * data source last initialized. The accept-all button is disabled once that count reaches the
 * feature's gift count, when the feature or its list is missing, or after an accept-all result.
 * The send and accept-all methods need the feature ready, since chipGiftsFeature is null until
 * then.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.ChipGift;

namespace Wellezo.Poker.Unity.ChipGifts
{
	public class ChipGifts: Behavior
	{	
		public ChipGiftsTableDataSource dataSource;
		private ChipGiftsFeature chipGiftsFeature;

		public UIButton chipGiftsReceivedPopupAcceptAllButton;
		/// <summary>
		/// Reset whenever the data source initializes, and compared with the feature's gift count
		/// to decide the accept-all button.
		/// </summary>
		private uint numberOfAcceptedGifts = 0;
		
		public void Awake() {
			// Hooked in Awake and unhooked in OnDestroy, so the dataSource reference must be set
			// in the inspector.
			dataSource.dataSourceInitialized += DataSourceInitialized;
		}

        public void Start() 
        {
			Wellezo.Casino.CasinoApp.Instance.features.Request<ChipGiftsFeature>(ChipGiftsFeature.Name, ChipGiftsFeatureReady);
        }

		public void OnDestroy() 
        {
			dataSource.dataSourceInitialized -= DataSourceInitialized;
			if (chipGiftsFeature != null) {
				chipGiftsFeature.ChipGiftAccepted -= OnChipGiftAccept;
				chipGiftsFeature.AllChipGiftsAccepted -= OnAcceptAllChipGifts;
				chipGiftsFeature.ChipGiftIgnored -= OnChipGiftIgnoreResponse;
				chipGiftsFeature.ChipGiftAcceptPressed -= dataSource.OnChipGiftAcceptPressed;
			}
        }
		
		private void ChipGiftsFeatureReady(Feature feature, string name, bool successful) {
			chipGiftsFeature = feature as ChipGiftsFeature;
			// A feature that is not a ChipGiftsFeature leaves nothing subscribed, and OnDestroy
			// then skips the unhooking.
			if (chipGiftsFeature == null) {
				return;
			}
			chipGiftsFeature.ChipGiftAccepted += OnChipGiftAccept;
			chipGiftsFeature.AllChipGiftsAccepted += OnAcceptAllChipGifts;
			chipGiftsFeature.ChipGiftIgnored += OnChipGiftIgnoreResponse;
			chipGiftsFeature.ChipGiftAcceptPressed += dataSource.OnChipGiftAcceptPressed;
			chipGiftsFeature.GetChipGifts();
        }
		
		private void DataSourceInitialized(DynamicViewDataSource dataSource) {
			numberOfAcceptedGifts = 0;
			// Before the feature is ready this check disables the button, because chipGiftsFeature
			// is null.
			CheckIfShouldDisableAcceptAllChipGiftsButton();
        }
		
		private void OnChipGiftAccept(long chips, string eventId, string message) {
			numberOfAcceptedGifts++;
			dataSource.AcceptedGift(eventId, message);
			CheckIfShouldDisableAcceptAllChipGiftsButton();
        }
		
		private void OnAcceptAllChipGifts(CheckableDictionary result) {
			CheckableList giftIds = result.GetValueOrDefault<CheckableList>("giftIds");
			for (int i = 0; giftIds != null && i < giftIds.Count; i++) {
				numberOfAcceptedGifts++;
				// Each returned id is accepted with an empty message; a result without giftIds
				// accepts none, but the button is still disabled.
				dataSource.AcceptedGift(System.Convert.ToString(giftIds[i]), "");
			}
			DisableAcceptAllChipGiftsButton();
        }
		
		private void OnChipGiftIgnoreResponse(string eventId) {
			dataSource.RemoveGift(eventId);
			// Ignoring does not change the accepted count; the check compares it with the
			// feature's current gift count.
			CheckIfShouldDisableAcceptAllChipGiftsButton();
        }
		
		public void AcceptAndSendAllChipGifts() {
			// The ids are copied first so the same set is marked loading and then accepted.
			string[] giftIds = new string[chipGiftsFeature.ChipGifts.Count];
			for (int i = 0; i < giftIds.Length; i++) {
				giftIds[i] = chipGiftsFeature.ChipGifts[i].id;
			}
			dataSource.SetGiftsToLoading(giftIds);
			chipGiftsFeature.AcceptAllChipGifts(giftIds);
			chipGiftsFeature.SendAllChipGifts();
        }
		
		public void SendChipGifts(string[] zids) {
			chipGiftsFeature.SendChipGifts(zids);
        }
		
		public void SendChipGift(string zid) {
			chipGiftsFeature.SendChipGift(zid);
        }
		
		private void DisableAcceptAllChipGiftsButton() {
			if (chipGiftsReceivedPopupAcceptAllButton != null) {
				chipGiftsReceivedPopupAcceptAllButton.isEnabled = false;
			}
        }

		private void CheckIfShouldDisableAcceptAllChipGiftsButton() {
			// For example, with 3 gifts, the third accept makes the count 3, and 3 >= 3 disables
			// the button.
			if (chipGiftsFeature == null || chipGiftsFeature.ChipGifts == null || numberOfAcceptedGifts >= chipGiftsFeature.ChipGifts.Count) {
				DisableAcceptAllChipGiftsButton();
			}
		}
	}
}
