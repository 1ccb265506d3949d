using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Profile;

namespace Wellezo.Poker.Unity.ChipGifts
{
	public class ChipGiftsMessageHandler: Behavior
	{
		private string giftId;
		
		public void OnDeletePressed() {
        }

		public void OnAcceptPressed() {
        }
		
		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
		}
	}
}
