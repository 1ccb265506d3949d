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
		
		public void Clear() {
        }
	}
}
