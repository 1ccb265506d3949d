using System.Collections.Generic;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.ChipGift;

namespace Wellezo.Poker.Unity.ChipGifts
{
	public class ChipGiftsData 
	{
		private Dictionary<string, string> giftIdToZid;
		private List<string> giftIds;
		private Dictionary<string, string> acceptedGifts;

		/// <summary>
		/// The rows of the gift list, one a gift.
		/// </summary>
		public List<CheckableDictionary> gifts = new List<CheckableDictionary>();

		/// <summary>
		/// The ids of the gifts being accepted, if any.
		/// </summary>
		public List<string> giftsLoading;
		
		public void Clear() {
			gifts.Clear();
			giftsLoading = null;
        }
	}
}
