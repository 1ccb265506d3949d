/*
 * Banner popup based on OneImageBanner for one incoming buddy request. It carries the sender's
 * playerZid and profilePictureUrl as public fields and references an NGUI label and accept and
 * decline buttons assigned in the Unity inspector. It also keeps a BuddyRequestFeature reference.
 */
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Poker.Features.Buddies
{
	/// <summary>
	/// Shares its name with BuddyRequestFeature.BuddyRequestPopupName.
	/// </summary>
	public class BuddyRequestBanner : OneImageBanner
	{
		public const string LocalizationToken = "addbuddy.message";

		public string playerZid;

		public string profilePictureUrl;

		[SerializeField]
		private UILabel notificationLabel;

		[SerializeField]
		private GameObject acceptButton;

		[SerializeField]
		private GameObject declineButton;

		private BuddyRequestFeature buddyRequests;

		public override void Start()
		{
			base.Start();
			UIEventListener.Get(this.acceptButton).onPress += this.OnButtonPressed;
			UIEventListener.Get(this.declineButton).onPress += this.OnButtonPressed;
			CasinoApp.Instance.features.GetFeatureSafe<BuddyRequestFeature>(this.BuddyRequestFeatureLoaded);
		}

		public override void OnDestroy()
		{
			UIEventListener.Get(this.acceptButton).onPress -= this.OnButtonPressed;
			UIEventListener.Get(this.declineButton).onPress -= this.OnButtonPressed;
			if (AssetManager.Instance != null)
			{
				AssetManager.Instance.RemoveRequestHandlersForObject(this);
			}
			base.OnDestroy();
		}

		public void RefreshPlayerImage()
		{
			if (!string.IsNullOrEmpty(this.profilePictureUrl))
			{
				AssetManager.Instance.Load<Texture2D>(this, this.profilePictureUrl, this.AssetLoadCallback);
			}
		}

		public void SetPlayerName(string playerName)
		{
			this.notificationLabel.text = string.Format(LocalizationService.Get(LocalizationToken), playerName);
		}

		private void AssetLoadCallback(string path, Object asset)
		{
			if (path == this.profilePictureUrl && asset is Texture)
			{
				this.image.mainTexture = (Texture)asset;
			}
		}

		private void BuddyRequestFeatureLoaded(global::Wellezo.Casino.FeatureFramework.Feature genericFeature, string name, bool successful)
		{
			this.buddyRequests = genericFeature as BuddyRequestFeature;
		}

		/// <summary>
		/// On the release of accept or decline: answers the request and closes the banner.
		/// </summary>
		private void OnButtonPressed(GameObject button, bool isDown)
		{
			if (isDown || this.buddyRequests == null)
			{
				return;
			}
			if (button == this.acceptButton)
			{
				this.buddyRequests.AcceptBuddyRequest(this.playerZid);
			}
			else
			{
				this.buddyRequests.IgnoreBuddyRequest(this.playerZid);
			}
			this.DismissButtonClicked();
		}
	}
}
