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

		/// <summary>
		/// Registers the inbox destination and loads the gifts waiting, whose count the badge shows.
		/// </summary>
		public void Start()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(inboxDestination, this.ShowInbox);
			Wellezo.Casino.CasinoApp.Instance.features.Request<ChipGiftsFeature>(ChipGiftsFeature.Name, this.ChipGiftsFeatureReady);
		}

		private void ChipGiftsFeatureReady (Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			this.chipGiftsFeature = feature as ChipGiftsFeature;
			if (successful && this.chipGiftsFeature != null)
			{
				this.chipGiftsFeature.ChipGiftsReceived += this.OnChipGiftsReceived;
				this.chipGiftsFeature.GetChipGifts();
			}
		}

		/// <summary>
		/// The badge counts the gifts received; an open inbox shows them.
		/// </summary>
		private void  OnChipGiftsReceived (CheckableList chipGifts)
		{
			this.UpdateBadgeCount(chipGifts == null ? 0 : chipGifts.Count);
			if (this.dataSource != null)
			{
				this.dataSource.RefreshDataSource();
			}
		}

		private void UpdateBadgeCount (int count)
		{
			this.notification.gameObject.SetActive(count > 0);
			this.notificationLabel.text = count.ToString();
		}

		public void OnPress(bool isDown)
		{
			if (!isDown)
			{
				Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(inboxDestination, null);
			}
		}

		public void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(inboxDestination, this.ShowInbox);
			if (this.chipGiftsFeature != null)
			{
				this.chipGiftsFeature.ChipGiftsReceived -= this.OnChipGiftsReceived;
			}
		}

		public void ShowInbox(string destination, object data)
		{
			PopupFactory.Instance.CreatePopup(inboxDestination, this.PopupCreated);
		}

		public void PopupCreated(GameObject popup)
		{
			this.dataSource = popup.GetComponentInChildren<ChipGiftsTableDataSource>(true);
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
