using Wellezo.Casino.Platform;
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Utility;
using UnityEngine;
using Wellezo.Poker.Features.Shootout;
using Wellezo.Poker.Auth;

namespace Wellezo.Poker.UI.Screens
{
	public class ShootoutCard : SmartLobbyCard
	{
		private const string FacebookUpgradeTitleKey = "shootoutLobbyCard.popup.facebook.title";
		private const string FacebookUpgradeBodyKey = "shootoutLobbyCard.popup.facebook.body";
		private const string FacebookUpgradeButtonKey = "shootoutLobbyCard.popup.facebook.connetButton";

		private ShootoutFeature feature;

		private void Awake()
		{
		}

		private void Start()
		{
			Wellezo.Casino.CasinoApp.Instance.features.Request<ShootoutFeature>(ShootoutFeature.Name, this.ShootoutFeatureLoaded);
		}

		protected override void OnDestroy()
		{
		}

		private void ShootoutFeatureLoaded(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			if (successful)
			{
				this.feature = (ShootoutFeature)feature;
			}
		}

		protected override void ExecuteGameModeDisabledAction()
		{
		}
		
		private void LogoutHandler(User user, User.LogoutReason reason)
		{
		}

		// launched using play button action
		protected override void ExecutePlayAction()
		{ 
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(ShootoutFeature.DestinationName, null);
		}

		protected override void HandleEditPressed()
		{
		}

		private void PopupCreated(GameObject popupObj)
		{
		}
    }
}
