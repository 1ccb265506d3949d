/*
 * A smart lobby card that requests its feature on Start and, once the feature loads, shows the
 * feature's minimum buy-in as localized money in the buy-in label. Its play action navigates
 * through the navigation controller to the feature's jump-now destination.
 */
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Unity.JumpPoker;
using Wellezo.Casino.Unity.Audio;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class JumpCard : SmartLobbyCard
	{
		/// <summary>
		/// A key string, not a flag value.
		/// </summary>
		public const string JumpFtueShown = "jumpftue.shown";

		/// <summary>
		/// Delegate type taken by the static ShowFtue.
		/// </summary>
		public delegate void ExecuteAction();

		[Tooltip ("Label for displaying the currently selected buy in. Dynamically updated")]
		public UILabel buyInLabel;

		private JumpPokerFeature jumpPoker;
        
		private void Start()
		{
			Wellezo.Casino.CasinoApp.Instance.features.Request<JumpPokerFeature>(JumpPokerFeature.Name, this.SetupJumpFeature);
		}

		protected override void OnDestroy()
		{
		}

		protected override void ExecutePlayAction ()
		{
			this.LaunchJumpPoker();
		}
        
		protected void LaunchJumpPoker()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(JumpPokerFeature.JumpNowDestination, null);
		}
        
		public static void ShowFtue(ExecuteAction playAction)
		{
		}
        
		protected override void HandleEditPopupClosed()
		{
		}
        
		protected override void HandleEditPressed()
		{
		}
        
		private void SetTableStakes(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		private void SetupJumpFeature(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			// A failed request leaves jumpPoker null, and UpdateUI then changes nothing.
			if (successful)
			{
				this.jumpPoker = (JumpPokerFeature)feature;
				this.UpdateUI();
			}
		}

		private void UpdateUI()
		{
			// The label is an inspector reference, so it is checked alongside the feature before
			// writing.
			if (this.jumpPoker != null && this.buyInLabel != null)
			{
				this.buyInLabel.text = Wellezo.Casino.Localization.LocalizationService.MakeLocalizedMoneyString(this.jumpPoker.minBuyIn, true);
			}
		}
	}
}
