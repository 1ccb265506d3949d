/*
 * Handles a gift row's buttons. UpdateFromDictionary takes the row's gift id, and the delete and
 * accept presses pass that id to the chip gifts feature to ignore the gift or press accept on it.
 * The feature is looked up again on each press.
 */
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.Features.ChipGift;

namespace Wellezo.Poker.Unity.ChipGifts
{
	public class ChipGiftsMessageHandler: Behavior, IDictionaryDataBindingUpdater
	{
		private string giftId;
		
		public void OnDeletePressed() {
			Feature().IgnoreChipGift(giftId);
        }

		public void OnAcceptPressed() {
			Feature().PressChipGiftAccept(giftId);
        }
		
		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
			giftId = dictionary.GetValueOrDefault<string>(ChipGiftsTableDataSource.GiftIdKey);
		}

		private static ChipGiftsFeature Feature()
		{
			return Wellezo.Casino.CasinoApp.Instance.features.GetFeature<ChipGiftsFeature>(ChipGiftsFeature.Name);
		}
	}
}
