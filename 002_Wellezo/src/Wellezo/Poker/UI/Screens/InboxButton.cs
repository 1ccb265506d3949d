using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.ChipGift;
using UnityEngine;
using Wellezo.Poker.Unity.ChipGifts;
using Wellezo.Poker.Features;

namespace Wellezo.Poker.UI.Screens
{
	public class InboxButton : Behavior
	{
		private const string inboxDestination = "Inbox";
		public UISprite notification;
		public UILabel notificationLabel;
		private int notificationWidthDifference;
		private ChipGiftsTableDataSource dataSource;
		private ChipGiftsFeature chipGiftsFeature;

		public void Start()
		{
		}

		private void ChipGiftsFeatureReady (Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		private void  OnChipGiftsReceived (CheckableList chipGifts)
		{
		}

		private void UpdateBadgeCount (int count)
		{
		}

		public void OnPress(bool isDown)
		{
		}

		public void OnDestroy()
		{
		}

		public void ShowInbox(string destination, object data)
		{
		}

		public void PopupCreated(GameObject popup)
		{
		}
        
		/// <summary>
		/// Toggle for whether or not the inbox needs to update itself when new
		/// gifts are received due to having viewed all the gifts on its current
		/// dataset.
		/// </summary>
		private void DataSourceChanged(DynamicViewDataSource tableDataSource)
		{

		}

	}
}
