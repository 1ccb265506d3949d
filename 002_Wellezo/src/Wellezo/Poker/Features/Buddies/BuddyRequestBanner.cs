/*
 * Banner popup based on OneImageBanner for one incoming buddy request. It carries the sender's
 * playerZid and profilePictureUrl as public fields and references an NGUI label and accept and
 * decline buttons assigned in the Unity inspector. It also keeps a BuddyRequestFeature reference.
 */
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;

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
		}

		public override void OnDestroy()
		{
		}

		public void RefreshPlayerImage()
		{
		}

		public void SetPlayerName(string playerName)
		{
		}

		private void AssetLoadCallback(string path, Object asset)
		{
		}

		private void BuddyRequestFeatureLoaded(global::Wellezo.Casino.FeatureFramework.Feature genericFeature, string name, bool successful)
		{
		}

		private void OnButtonPressed(GameObject button, bool isDown)
		{
		}
	}
}
