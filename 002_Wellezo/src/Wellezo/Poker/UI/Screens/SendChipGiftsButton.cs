using Wellezo.Casino.Platform;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Platform.Clients.InAppPurchase;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Animation;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.DailyDrip;
using Wellezo.Poker.Features.HoleCardFake;
using Wellezo.Poker.Features.PurchaseManager;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Utility.ZLinq;
using Wellezo.Poker.Features.Comeet;
using Wellezo.Poker.Features.Promotions;
using Wellezo.Poker.PurchaseFlow;
using Wellezo.Poker.Tracking;
using Wellezo.Poker.UI.Popups;
using Wellezo.Casino.Json;
using Wellezo.Poker.WalletPurchase;
using UnityEngine;
using Wellezo.Casino.Platform.Clients.InAppPurchase.Unity;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Poker.Achievements;
using Wellezo.Casino.Unity.Mobile;
using Wellezo.Casino.KillSwitch.Unity;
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
