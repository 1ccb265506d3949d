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

		/// <summary>
		/// The popup the shootout's standing shows in (the "ShootoutStatusPopup" destination; its Play Now finds the table).
		/// </summary>
		public const string StatusPopupName = "ShootoutStatusPopup";

		/// <summary>
		/// The card opens the shootout's status popup (its feature asks for it with the standing) and loads the feature.
		/// </summary>
		private void Start()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(StatusPopupName, this.ShowStatusPopup);
			Wellezo.Casino.CasinoApp.Instance.features.Request<ShootoutFeature>(ShootoutFeature.Name, this.ShootoutFeatureLoaded);
		}

		protected override void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(StatusPopupName, this.ShowStatusPopup);
		}

		private void ShowStatusPopup(string destination, object data)
		{
			PopupFactory.Instance.CreatePopup(StatusPopupName, this.PopupCreated);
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
