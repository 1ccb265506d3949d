using Wellezo.Casino.Platform;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.DailyDrip;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Popups;
using UnityEngine;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Poker.Unity.ChipGifts;
using Wellezo.Poker.Features;

namespace Wellezo.Poker.UI.Screens
{
	public class SendChipGiftsButton : Behavior
	{
		private const string sendChipGiftsPopupName = "SendChipGiftsPopup";

		public string sendChipGiftsDestination;

		public void Start()
		{
		}
        
		public void OnDestroy()
		{
		}

		public void OnPress(bool isDown)
		{
		}

		public void ShowBuyPagePopup(string destination, object data)
		{
		}
	}
}
