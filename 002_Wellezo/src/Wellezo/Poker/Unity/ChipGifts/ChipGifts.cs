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
		private uint numberOfAcceptedGifts = 0;
		
		public void Awake() {
		}

        public void Start() 
        {
        }

		public void OnDestroy() 
        {
        }
		
		private void ChipGiftsFeatureReady(Feature feature, string name, bool successful) {
        }
		
		private void DataSourceInitialized(DynamicViewDataSource dataSource) {
        }
		
		private void OnChipGiftAccept(long chips, string eventId, string message) {
        }
		
		private void OnAcceptAllChipGifts(CheckableDictionary result) {
        }
		
		private void OnChipGiftIgnoreResponse(string eventId) {
        }
		
		public void AcceptAndSendAllChipGifts() {
        }
		
		public void SendChipGifts(string[] zids) {
        }
		
		public void SendChipGift(string zid) {
        }
		
		private void DisableAcceptAllChipGiftsButton() {
        }

		private void CheckIfShouldDisableAcceptAllChipGiftsButton() {
		}
	}
}
