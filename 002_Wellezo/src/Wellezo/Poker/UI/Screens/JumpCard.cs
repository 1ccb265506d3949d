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
		public const string JumpFtueShown = "jumpftue.shown";

		public delegate void ExecuteAction();

		[Tooltip ("Label for displaying the currently selected buy in. Dynamically updated")]
		public UILabel buyInLabel;

		private JumpPokerFeature jumpPoker;
        
		private void Start()
		{
		}

		protected override void OnDestroy()
		{
		}

		protected override void ExecutePlayAction ()
		{
		}
        
		protected void LaunchJumpPoker()
		{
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
		}

		private void UpdateUI()
		{
		}
	}
}
